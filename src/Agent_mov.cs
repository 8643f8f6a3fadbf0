using UnityEngine;
using UnityEngine.AI;

public class Agent_mov : MonoBehaviour
{
    public NavMeshAgent agent1, agent2;
    public Transform end;

    // Update is called once per frame
    void Update()
    {
        // Both agents re-path to the same target every frame, so they keep following it as it
        // moves.
        agent1.SetDestination(end.position);
        agent2.SetDestination(end.position);
    }
}
