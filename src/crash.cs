/*
 * Plays the second audio source and logs a character when it hits a coin-tagged object.
 */
using UnityEngine;

public class crash : MonoBehaviour
{
    public AudioSource audio1, audio2;
    void OnCollisionEnter(Collision collision){
        if(collision.collider.tag == "coin"){
            audio2.Play();
            Debug.Log('c');
        }
    }
}
