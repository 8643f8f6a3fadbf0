/*
 * Menu for the home scene: on start it repairs the saved level keys, and its buttons load other
 * scenes or quit.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class home : MonoBehaviour
{
    void Start(){
        // A level of 0 means no saved value yet, so all progress keys start at 1.
        if(PlayerPrefs.GetInt("level") == 0){
            PlayerPrefs.SetInt("level",1);
            PlayerPrefs.SetInt("level_max",1);
            PlayerPrefs.SetInt("levels",1);
        }else if(PlayerPrefs.GetInt("level_max") > 8){
            PlayerPrefs.SetInt("level_max",8);
            PlayerPrefs.SetInt("levels",8);
            PlayerPrefs.SetInt("level",1);
        }
        Debug.Log(PlayerPrefs.GetInt("new_os"));
      // Unless new_os is nonzero, progress resets to level 1 on each start.
      if(PlayerPrefs.GetInt("new_os") == 0){
        PlayerPrefs.SetInt("level_max",1);
        PlayerPrefs.SetInt("level",1);
      }
    }
    public void play(){
        // Play resumes at the furthest unlocked level.
        PlayerPrefs.SetInt("level",PlayerPrefs.GetInt("level_max"));
        SceneManager.LoadScene("level2");
    }
    public void levels(){
        SceneManager.LoadScene("levels");
    }
    public void exit(){
        Application.Quit();
    }
    public void debugg(){
        SceneManager.LoadScene("debug");
    }
}
