/*
 * After the player first touches this object, raises the pillar each frame until its world y
 * reaches 22.
 */
using UnityEngine;

public class level4 : MonoBehaviour
{
    public float speed = 8;
    public GameObject pillar;
    /// <summary>
    /// Set on first player contact and never cleared.
    /// </summary>
    private bool start;
       private void Update()
    {
        if(pillar.transform.position.y < 22 && start){
            pillar.transform.Translate(Vector3.up * speed * Time.deltaTime);
        }
    }
    void OnCollisionEnter(Collision collision){
        if(collision.collider.tag == "Player"){
            start = true;
        }
    }
}
