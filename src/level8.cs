/*
 * Spins the floor about its vertical axis at speed degrees per second.
 */
using UnityEngine;

public class level8 : MonoBehaviour
{
    public float speed = 38;
    public GameObject floor;
    void Update()
    {
        floor.transform.Rotate(Vector3.up * speed * Time.deltaTime);
    }
}
