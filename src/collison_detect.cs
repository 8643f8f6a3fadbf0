/*
 * Handles the player hitting an object whose level field picks the outcome: 1 shows the failure
 * screen, and 2 shows the win screen and advances the saved level. Next and tryagain hide those
 * panels again. Level progress is kept in the PlayerPrefs keys level, levels and level_max.
 */
using UnityEngine;
using TMPro;

public class collison_detect : MonoBehaviour
{
    public GameObject player, fail, img, next, again, win;
    public TextMeshProUGUI text;
    public AudioSource wins, fails;
    public int level;
    void OnCollisionEnter(Collision collision){
        if(collision.collider.tag == "Player" && level == 1){
            destroy("Level " + PlayerPrefs.GetInt("level").ToString());
        }else if(collision.collider.tag == "Player" && level == 2){
               goal("Level " + PlayerPrefs.GetInt("level").ToString());
               // Stores the finished level before it changes, for the next-level button to read.
               PlayerPrefs.SetInt("levels",PlayerPrefs.GetInt("level"));
                // Finishing level 8 wraps back to level 1 and resets levels to 0.
                if(PlayerPrefs.GetInt("level") + 1 == 9){
                    PlayerPrefs.SetInt("level",1);
                   PlayerPrefs.SetInt("levels",0);
                }else if(PlayerPrefs.GetInt("level_max") < PlayerPrefs.GetInt("level") + 1){
                    PlayerPrefs.SetInt("level",PlayerPrefs.GetInt("level") + 1);
                    PlayerPrefs.SetInt("level_max",PlayerPrefs.GetInt("level_max") + 1);
                }else{
                    // Replaying an older level jumps to the furthest unlocked one.
                    PlayerPrefs.SetInt("level",PlayerPrefs.GetInt("level_max"));
                }
        }
    }
    void destroy(string t){
        player.SetActive(false);
        text.text = t;
        again.SetActive(true);
        fail.SetActive(true);
        img.SetActive(true);
        fails.Play();
    }

    void goal(string t){
        text.text = t;
        img.SetActive(true);
        next.SetActive(true);
        win.SetActive(true);
        player.SetActive(false);
        wins.Play();
    }

    public void Next(){
        img.SetActive(false);
        next.SetActive(false);
        win.SetActive(false);
    }

    public void tryagain(){
        again.SetActive(false);
        fail.SetActive(false);
        img.SetActive(false);
    }
}
