/*
 * Level picker button: opens level2 at its level if level_max has unlocked it, otherwise shows an
 * error panel with a sound.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class select_level : MonoBehaviour
{
    public int level;
    public GameObject err;
    public AudioSource err_sound;
    public void Level(){
        // E.g. level 5 with level_max 4 shows the error.
        if(level <= PlayerPrefs.GetInt("level_max")){
            SceneManager.LoadScene("level2");
            PlayerPrefs.SetInt("level", level);
        }
        else{
            err_sound.Play();
            err.SetActive(true);
        }
    }

    public void close(){
        err.SetActive(false);
    }

    public void home(){
        SceneManager.LoadScene("home");
    }

    public void next(){
        
    }
}
