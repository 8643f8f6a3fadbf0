using UnityEngine;

public class cam_pos : MonoBehaviour
{
    public Transform cam;

    // Update is called once per frame
    void Update()
    {
        // Copies only position each frame; the camera's rotation is left to other scripts.
        cam.position = transform.position;
    }
}
