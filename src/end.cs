/*
 * On player contact, loads the home scene only when the saved point count is at least 10;
 * otherwise nothing happens.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class end : MonoBehaviour
{
    void OnCollisionEnter(Collision collision){
        if(collision.collider.tag =="Player"){
            End();
        }
    }
    void End(){
        if(PlayerPrefs.GetInt("Points") >= 10){
            win();
        }
    }
    void win(){
        SceneManager.LoadScene("home");
    }
    void lose(){
        
    }

}
