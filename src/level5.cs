/*
 * After player contact, moves pillar1 forward until its z passes 405 and pillar2 back until its z
 * reaches 388, each frame at the shared speed.
 */
using UnityEngine;

public class level5 : MonoBehaviour
{
    public float speed = 5;
    public GameObject pillar1, pillar2;
    private bool start;
    // Update is called once per frame
    void Update()
    {
        // The <= check lets pillar1 take one more step when exactly at 405.
        if(pillar1.transform.position.z <= 405 && start){
            pillar1.transform.Translate(Vector3.forward * speed * Time.deltaTime);
        }


        if(pillar2.transform.position.z > 388 && start){
            pillar2.transform.Translate(Vector3.back * speed * Time.deltaTime);
        }

    }
    void OnCollisionEnter(Collision collision){
        if(collision.collider.tag == "Player"){
            start = true;
        }
    }
}
