using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// PlayerPrefs, Time, Input and the scene asked for are static, as in the engine.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts as a first run of the game and builds the objects its scene would hold.
public abstract class Scene
{
    protected Scene(){
        PlayerPrefs.DeleteAll();
        SceneManager.requested = null;
        Input.held.Clear();
        Time.deltaTime = 0.1f;
    }

    protected static T Make<T>(string tag = "Untagged") where T : Component, new(){
        GameObject obj = new GameObject();
        obj.tag = tag;
        return obj.AddComponent<T>();
    }

    protected static GameObject Hidden(){
        GameObject obj = new GameObject();
        obj.SetActive(false);
        return obj;
    }

    protected static void Touch(Component script, string tag){
        script.gameObject.SendMessage("OnCollisionEnter", new Collision(Make<Collider>(tag)));
    }

    protected static void Frames(Component script, int count){
        for(int i = 0; i < count; i++) script.gameObject.SendMessage("Update");
    }

    // The lowest and highest z that obj reaches over that many frames.
    protected static (float, float) Swing(Component script, GameObject obj, int count){
        float low = obj.transform.position.z, high = low;
        for(int i = 0; i < count; i++){
            Frames(script, 1);
            low = Math.Min(low, obj.transform.position.z);
            high = Math.Max(high, obj.transform.position.z);
        }
        return (low, high);
    }

    protected static void Hold(KeyCode key){
        Input.held.Clear();
        Input.held.Add(key);
    }

    protected static void At(Vector3 v, float x, float y, float z){
        Assert.Equal(x, v.x, 0.01f);
        Assert.Equal(y, v.y, 0.01f);
        Assert.Equal(z, v.z, 0.01f);
    }

    protected static void Pref(string key, int value){
        Assert.Equal(value, PlayerPrefs.GetInt(key));
    }
}
