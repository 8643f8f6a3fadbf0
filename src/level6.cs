/*
 * After the player touches this object, moves roll upward in its local space every frame with no
 * limit; any roll-tagged object that hits it is disabled.
 */
using UnityEngine;

public class level6 : MonoBehaviour
{
    public GameObject roll;
    public float speed;
    private bool start;
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if(start){
            roll.transform.Translate(Vector3.up * speed* Time.deltaTime);
        }
    }
    void OnCollisionEnter(Collision collision){
        // Roll-tagged contacts are disabled whether or not movement has started.
        if(collision.collider.tag == "roll"){
            collision.collider.gameObject.SetActive(false);
        }
        else if(collision.collider.tag == "Player"){
            start = true;
        }
    }
}
