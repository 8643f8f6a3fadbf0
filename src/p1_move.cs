/*
 * Drives the player forward on its own while the arrow keys or the left and right methods steer
 * it, keeping the camera at its position and heading. It also raises the assigned agent's speed as
 * saved points grow.
 */
using UnityEngine;
using UnityEngine.AI;

public class p1_move : MonoBehaviour
{
    public float speed = 10;
    public Transform cam;
    public NavMeshAgent agent;

    void Start(){
        // Points restart at 0 each time this object starts.
        PlayerPrefs.SetInt("Points", 0);
    }

    // Update is called once per frame
    void Update()
    {
        if(PlayerPrefs.GetInt("level") == 6){
            speed = 13;
        }
    

        // The camera follows the position and the player takes the camera's rotation each frame,
        // so turns applied to both stay matched.
        cam.position = transform.position;
        transform.rotation = cam.rotation;
        transform.Translate(Vector3.forward * speed * Time.deltaTime);
        if(Input.GetKey(KeyCode.LeftArrow)){
             transform.Rotate(-Vector3.up * 38 * Time.deltaTime);
             cam.Rotate(-Vector3.up * 38 * Time.deltaTime);
                
        }
        if(Input.GetKey(KeyCode.RightArrow)){
                transform.Rotate(Vector3.up * 38 * Time.deltaTime);
                cam.Rotate(Vector3.up * 38 * Time.deltaTime);
        }

         // Exactly 3 points sets agent speed 8 and 8 or more sets 12; other counts leave the last
         // value in place.
         if(PlayerPrefs.GetInt("Points") == 3){
           agent.speed = 8;
        }
        else if(PlayerPrefs.GetInt("Points") >= 8){
            agent.speed = 12;
        }
    }

    /// <summary>
    /// Each call turns by one frame's share of 38 degrees per second, so a button must call it
    /// repeatedly for steady turning.
    /// </summary>
    public void left(){
         transform.Rotate(-Vector3.up * 38 * Time.deltaTime);
             cam.Rotate(-Vector3.up * 38 * Time.deltaTime);
    }
     public void right(){
         transform.Rotate(Vector3.up * 38 * Time.deltaTime);
                cam.Rotate(Vector3.up * 38 * Time.deltaTime);
    }
}
