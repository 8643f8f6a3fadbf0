using UnityEngine;

public class fun : MonoBehaviour
{
    public GameObject p;
    // Start is called before the first frame update
    void Start()
    {
        // Logs p's starting position once when the scene starts.
        Debug.Log(p.transform.position);
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
