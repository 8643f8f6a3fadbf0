using UnityEngine;
using TMPro;

public class debug : MonoBehaviour
{
    public TMP_InputField levels, points, level_max,level;
    // Start is called before the first frame update: the fields show the saved values once, and
    // what is typed stays until its save button writes it.
    void Start()
    {
        levels.text = PlayerPrefs.GetInt("levels").ToString();
        points.text = PlayerPrefs.GetInt("Points").ToString();
        level_max.text = PlayerPrefs.GetInt("level_max").ToString();
        level.text = PlayerPrefs.GetInt("level").ToString();
    }

    public void Levels(){
        // int.Parse throws on empty or non-numeric text, and nothing is saved then.
        PlayerPrefs.SetInt("levels",int.Parse(levels.text));
    }
    public void Points(){
        PlayerPrefs.SetInt("Points",int.Parse(points.text));
    }

    public void Level_max(){
        PlayerPrefs.SetInt("level_max", int.Parse(level_max.text));
    }
    public void Level(){
        PlayerPrefs.SetInt("level", int.Parse(level.text));
    }
}
