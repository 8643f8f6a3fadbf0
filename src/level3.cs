/*
 * Hides the strip object once the player touches this one.
 */
using UnityEngine;


public class level3 : MonoBehaviour
{
    public GameObject strip;
    void OnCollisionEnter(Collision collision){
        if(collision.collider.tag == "Player"){
            strip.SetActive(false);
        }
    }
}
