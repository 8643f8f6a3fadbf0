// Stand-in for the Unity engine, not the engine: only the members that the scripts in src/ call,
// plus the engine's own part (creating objects, SendMessage for Start, Update and OnCollisionEnter,
// held keys, frame time). No physics, rendering, sound, scene files or art.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z){
            this.x = x;
            this.y = y;
            this.z = z;
        }
        public static Vector3 forward => new Vector3(0, 0, 1);
        public static Vector3 back => new Vector3(0, 0, -1);
        public static Vector3 up => new Vector3(0, 1, 0);
        public static Vector3 operator *(Vector3 v, float f) => new Vector3(v.x * f, v.y * f, v.z * f);
        public static Vector3 operator -(Vector3 v) => new Vector3(-v.x, -v.y, -v.z);
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public override string ToString() => string.Format(CultureInfo.InvariantCulture, "({0:F2}, {1:F2}, {2:F2})", x, y, z);
    }

    public struct Quaternion
    {
        readonly float x, y, z, w;
        Quaternion(float x, float y, float z, float w){
            this.x = x;
            this.y = y;
            this.z = z;
            this.w = w;
        }
        public static Quaternion identity => new Quaternion(0, 0, 0, 1);
        // Degrees, applied about z, then x, then y.
        public static Quaternion Euler(float x, float y, float z) => Axis(0, 1, 0, y) * Axis(1, 0, 0, x) * Axis(0, 0, 1, z);
        static Quaternion Axis(float ax, float ay, float az, float degrees){
            double half = degrees * Math.PI / 360;
            float s = (float)Math.Sin(half);
            return new Quaternion(ax * s, ay * s, az * s, (float)Math.Cos(half));
        }
        public static Quaternion operator *(Quaternion a, Quaternion b) => new Quaternion(
            a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
            a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
            a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
            a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
        public static Vector3 operator *(Quaternion q, Vector3 v){
            // t = 2 (q.xyz x v); the rotated vector is v + w t + q.xyz x t.
            float tx = 2 * (q.y * v.z - q.z * v.y), ty = 2 * (q.z * v.x - q.x * v.z), tz = 2 * (q.x * v.y - q.y * v.x);
            return new Vector3(v.x + q.w * tx + q.y * tz - q.z * ty,
                               v.y + q.w * ty + q.z * tx - q.x * tz,
                               v.z + q.w * tz + q.x * ty - q.y * tx);
        }
    }

    public class Component
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;
    }
    public class Behaviour : Component { }
    public class MonoBehaviour : Behaviour { }
    public class Collider : Component { }

    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion rotation = Quaternion.identity;
        // Both work in the object's own space.
        public void Translate(Vector3 translation){
            position = position + rotation * translation;
        }
        public void Rotate(Vector3 eulers){
            rotation = rotation * Quaternion.Euler(eulers.x, eulers.y, eulers.z);
        }
    }

    public class GameObject
    {
        readonly List<Component> components = new List<Component>();
        public string tag = "Untagged";
        public Transform transform { get; }
        public bool activeSelf { get; private set; } = true;
        public GameObject(){
            transform = AddComponent<Transform>();
        }
        public void SetActive(bool value){
            activeSelf = value;
        }
        public T AddComponent<T>() where T : Component, new(){
            T component = new T { gameObject = this };
            components.Add(component);
            return component;
        }
        // How the engine calls a script's Start, Update or OnCollisionEnter, private or public.
        public void SendMessage(string methodName, object value = null){
            foreach(Component component in components.ToArray()){
                MethodInfo method = component.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                if(component is MonoBehaviour && method != null){
                    object[] args = method.GetParameters().Length == 0 ? null : new[] { value };
                    method.Invoke(component, BindingFlags.DoNotWrapExceptions, null, args, null);
                }
            }
        }
    }

    public class Collision
    {
        public Collision(Collider collider){
            this.collider = collider;
        }
        public Collider collider { get; }
    }

    // Plays nothing: it only remembers that it was played.
    public class AudioSource : Component
    {
        public bool isPlaying { get; private set; }
        public void Play(){
            isPlaying = true;
        }
    }

    // Kept in memory for the life of the process.
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, int> ints = new Dictionary<string, int>();
        public static int GetInt(string key) => ints.TryGetValue(key, out int value) ? value : 0;
        public static void SetInt(string key, int value){
            ints[key] = value;
        }
        public static void DeleteAll(){
            ints.Clear();
        }
    }

    public static class Time
    {
        public static float deltaTime;
    }

    public enum KeyCode { UpArrow, DownArrow, LeftArrow, RightArrow }

    public static class Input
    {
        public static readonly HashSet<KeyCode> held = new HashSet<KeyCode>();
        public static bool GetKey(KeyCode key) => held.Contains(key);
    }

    public static class Debug
    {
        public static void Log(object message){
            Console.WriteLine(message);
        }
    }

    public static class Application
    {
        public static void Quit(){
            Environment.Exit(0);
        }
    }
}

namespace UnityEngine.SceneManagement
{
    // Loads nothing: it records the scene asked for, and whoever plays the engine builds it after
    // the call that asked.
    public static class SceneManager
    {
        public static string requested;
        public static void LoadScene(string sceneName){
            requested = sceneName;
        }
    }
}
