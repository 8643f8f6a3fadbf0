/*
 * Shows info at start only when level_max is 1; each frame hides it when level_max exceeds 2 or
 * points exceed 2.
 */
using UnityEngine;

public class start : MonoBehaviour
{
    public GameObject info;
    // Start is called before the first frame update
    void Start()
    {
        if(PlayerPrefs.GetInt("level_max") == 1){
            info.SetActive(true);
        }
    }
    void Update()
    {
        if(PlayerPrefs.GetInt("level_max") > 2){
            info.SetActive(false);
        }

        if(PlayerPrefs.GetInt("Points") > 2){
            info.SetActive(false);
        }
    }

}
