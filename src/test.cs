/*
 * After the player touches this object, moves the pillar back and forth between world z 377 and
 * 400 along its local forward axis.
 */
using UnityEngine;

public class test : MonoBehaviour
{
    /// <summary>
    /// first is true while moving forward; start stays set after the first player contact.
    /// </summary>
    private bool first = true, start;
    public GameObject pillar;
    public float speed;

    void Update(){
        
        if(start){
            if(first){
            pillar.transform.Translate(Vector3.forward * speed * Time.deltaTime);
            // The bounce relies on the pillar's local forward pointing toward increasing world z.
            if(pillar.transform.position.z > 400) first = false;
            }
         else{
            pillar.transform.Translate(Vector3.back * speed * Time.deltaTime);
            if(pillar.transform.position.z < 377) first = true;
        }   
        }
        }
        void OnCollisionEnter(Collision collision){
            if(collision.collider.tag =="Player") start = true;
        }
}
