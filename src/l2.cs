/*
 * Runs the shared level2 scene for every level: on start it places the player and camera at the
 * saved level's start point, and each frame it slides five traps back and forth. The trap
 * direction flips on trap1's z position alone, so all five change direction together. Its public
 * methods reload level2 or go home, with next reading the level number that the win handler saved.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class l2 : MonoBehaviour
{
    /// <summary>
    /// True while trap1 moves along its local back direction; Update toggles it by trap1's z
    /// bounds.
    /// </summary>
    bool first = true;
    public float t_speed = 5;
    public GameObject trap1, trap2, trap3, trap4, trap5, player, cam;
    // Start is called before the first frame update
    void Start(){
        // Level 1 keeps the start placed in the scene; levels 2 to 8 each move the player to their
        // own spot facing -90 degrees, with the camera turned the same way.
        if(PlayerPrefs.GetInt("level") == 2){
            player.transform.position = new Vector3(-112,18,386);
            player.transform.rotation = Quaternion.Euler(0,-90,0);
            cam.transform.rotation = Quaternion.Euler(0,-90,0);
        }
        if(PlayerPrefs.GetInt("level") == 3){
            player.transform.position = new Vector3(-366,15,390);
            player.transform.rotation = Quaternion.Euler(0,-90,0);
            cam.transform.rotation = Quaternion.Euler(0,-90,0);
        }
        if(PlayerPrefs.GetInt("level") == 4){
            player.transform.position = new Vector3(-586,15,390);
            player.transform.rotation = Quaternion.Euler(0,-90,0);
            cam.transform.rotation = Quaternion.Euler(0,-90,0);
        }
        if(PlayerPrefs.GetInt("level") == 5){
            player.transform.position = new Vector3(-814,15,390);
            player.transform.rotation = Quaternion.Euler(0,-90,0);
            cam.transform.rotation = Quaternion.Euler(0,-90,0);
        }
        if(PlayerPrefs.GetInt("level") == 6){
            player.transform.position = new Vector3(-1026,15,390);
            player.transform.rotation = Quaternion.Euler(0,-90,0);
            cam.transform.rotation = Quaternion.Euler(0,-90,0);
        }
        if(PlayerPrefs.GetInt("level") == 7){
            player.transform.position = new Vector3(-1390,15,390);
            player.transform.rotation = Quaternion.Euler(0,-90,0);
            cam.transform.rotation = Quaternion.Euler(0,-90,0);
        }
        if(PlayerPrefs.GetInt("level") == 8){
            player.transform.position = new Vector3(-1739,15,390);
            player.transform.rotation = Quaternion.Euler(0,-90,0);
            cam.transform.rotation = Quaternion.Euler(0,-90,0);
        }

        
    }

    // Update is called once per frame
    void Update()
    {
       // Speeds above 9 are brought down to 8, so the traps move at most 9 units per second.
       if(t_speed > 9)
       {
           t_speed = 8;
       }
    if(first){
        // In each phase trap1, trap3 and trap5 move opposite to trap2 and trap4.
        trap1.transform.Translate(Vector3.back * t_speed * Time.deltaTime);
        trap3.transform.Translate(Vector3.back * t_speed * Time.deltaTime);
        trap2.transform.Translate(Vector3.forward * t_speed * Time.deltaTime);
        trap4.transform.Translate(Vector3.forward * t_speed * Time.deltaTime);
        trap5.transform.Translate(Vector3.back * t_speed * Time.deltaTime);
    }
    else if (!first){
        trap1.transform.Translate(Vector3.forward * t_speed * Time.deltaTime);
        trap2.transform.Translate(Vector3.back * t_speed * Time.deltaTime);
        trap3.transform.Translate(Vector3.forward * t_speed * Time.deltaTime);
        trap4.transform.Translate(Vector3.back * t_speed * Time.deltaTime);
        trap5.transform.Translate(Vector3.forward * t_speed * Time.deltaTime);
    }

    // Bounces trap1 between world z 380 and 411; this relies on trap1's local forward pointing
    // toward increasing world z, since Translate moves in local space.
    if(trap1.transform.position.z > 411){
        first = true;
    }
    if(trap1.transform.position.z < 380){
        first = false;
    }

    
    }
    /// <summary>
    /// Player contact reactivates trap1 and trap2.
    /// </summary>
    void OnCollisionEnter(Collision collision){
        if(collision.collider.tag == "Player"){
            trap1.SetActive(true);
            trap2.SetActive(true);
        }
    }

    public void next(){
        
        // Loads the level after the one just finished, using the levels key saved on a win; e.g.
        // levels 3 gives level 4.
        PlayerPrefs.SetInt("level", PlayerPrefs.GetInt("levels") + 1);
        SceneManager.LoadScene("level2");
        player.SetActive(true);
    }

    public void tryagain(){
        // Reloading level2 keeps the saved level, so the same level restarts.
        SceneManager.LoadScene("level2");
        player.SetActive(true);
    }
    public void home(){
        SceneManager.LoadScene("home");
    }
}
