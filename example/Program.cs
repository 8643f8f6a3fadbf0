// The start: plays the engine's part from the home menu to the next level. It builds in code the
// objects each scene would hold, calls Start, Update and OnCollisionEnter as the engine would, and
// loads the scene that a button asked for once the button's call is over.
using System;
using TMPro;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.SceneManagement;

class Program
{
    static GameObject player;
    static l2 level;
    static collison_detect goal;

    static void Main(){
        home menu = new GameObject().AddComponent<home>();
        menu.gameObject.SendMessage("Start");
        menu.play();
        LoadLevel2();

        Vector3 start = player.transform.position;
        Time.deltaTime = 0.02f;
        for(int frame = 0; frame < 100; frame++){
            if(frame == 60) Input.held.Add(KeyCode.RightArrow);
            player.SendMessage("Update");
            level.gameObject.SendMessage("Update");
        }
        Input.held.Clear();
        Console.WriteLine("Player moved from " + start + " to " + player.transform.position);

        goal.gameObject.SendMessage("OnCollisionEnter", new Collision(player.AddComponent<Collider>()));
        Console.WriteLine("Goal reached: panel says \"" + goal.text.text + "\"; level " + PlayerPrefs.GetInt("level")
            + ", level_max " + PlayerPrefs.GetInt("level_max") + ", levels " + PlayerPrefs.GetInt("levels"));

        level.next();
        LoadLevel2();
        Console.WriteLine("Player spawns at " + player.transform.position);
    }

    // What the "level2" scene holds: the player and its camera and chaser, the level with its
    // traps, and the goal with its panels and sounds.
    static void LoadLevel2(){
        Console.WriteLine("Loading " + SceneManager.requested + " at level " + PlayerPrefs.GetInt("level"));
        player = new GameObject();
        player.tag = "Player";
        player.transform.position = new Vector3(0, 15, 390);
        GameObject cam = new GameObject();
        p1_move controller = player.AddComponent<p1_move>();
        controller.cam = cam.transform;
        controller.agent = new GameObject().AddComponent<NavMeshAgent>();

        level = new GameObject().AddComponent<l2>();
        level.player = player;
        level.cam = cam;
        level.trap1 = Trap(-20);
        level.trap2 = Trap(-40);
        level.trap3 = Trap(-60);
        level.trap4 = Trap(-80);
        level.trap5 = Trap(-100);

        goal = new GameObject().AddComponent<collison_detect>();
        goal.level = 2;
        goal.player = player;
        goal.fail = Panel();
        goal.img = Panel();
        goal.next = Panel();
        goal.again = Panel();
        goal.win = Panel();
        goal.text = new GameObject().AddComponent<TextMeshProUGUI>();
        goal.wins = new GameObject().AddComponent<AudioSource>();
        goal.fails = new GameObject().AddComponent<AudioSource>();

        player.SendMessage("Start");
        level.gameObject.SendMessage("Start");
        goal.gameObject.SendMessage("Start");
    }

    static GameObject Trap(float x){
        GameObject trap = new GameObject();
        trap.transform.position = new Vector3(x, 15, 395);
        return trap;
    }

    static GameObject Panel(){
        GameObject panel = new GameObject();
        panel.SetActive(false);
        return panel;
    }
}
