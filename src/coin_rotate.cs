/*
 * Each frame steers the assigned agent toward this object's current position.
 */
using UnityEngine;
using UnityEngine.AI;

public class coin_rotate : MonoBehaviour
{
    public NavMeshAgent agent;
    void Update()
    {
        agent.SetDestination(transform.position);
    }
}
