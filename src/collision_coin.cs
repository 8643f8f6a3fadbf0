/*
 * A coin that disappears when touched by a player or enemy, where only player contact adds a saved
 * point.
 */
using UnityEngine;

public class collision_coin : MonoBehaviour
{
    public GameObject coin;
    void OnCollisionEnter(Collision collision){
        if(collision.collider.tag == "Player"){
            PlayerPrefs.SetInt("Points",PlayerPrefs.GetInt("Points") + 1);
            coin.SetActive(false);
        }
        else if(collision.collider.tag == "Enemy"){
            coin.SetActive(false);
        }
    }
}
