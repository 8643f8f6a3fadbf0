/*
 * Moves this object with the arrow keys when the saved input setting is 1, turning the camera
 * along with it.
 */
using UnityEngine;

public class move : MonoBehaviour
{
    public float speed = 8;
    public Transform cam;

    void Update()
    {   
        // Level 6 forces speed to 13 every frame, overriding the Inspector value.
        if(PlayerPrefs.GetInt("level") == 6){
            Debug.Log(speed);
            speed = 13;
        }
        // With input at any other value, including the default 0, arrow keys do nothing.
        if(PlayerPrefs.GetInt("input") == 1){
           if(Input.GetKey(KeyCode.UpArrow)){
                transform.Translate(Vector3.forward * speed * Time.deltaTime);
            
            }
               if(Input.GetKey(KeyCode.DownArrow)){
                transform.Translate(Vector3.back * speed * Time.deltaTime);
            
            }

            if(Input.GetKey(KeyCode.LeftArrow)){
                // Turning is fixed at 38 degrees per second and applied to the camera too, so both
                // keep the same heading.
                transform.Rotate(-Vector3.up * 38 * Time.deltaTime);
                cam.Rotate(-Vector3.up * 38 * Time.deltaTime);
                
            }
            if(Input.GetKey(KeyCode.RightArrow)){
                transform.Rotate(Vector3.up * 38 * Time.deltaTime);
                cam.Rotate(Vector3.up * 38 * Time.deltaTime);
            } 
        } 

               
    }
    
}
