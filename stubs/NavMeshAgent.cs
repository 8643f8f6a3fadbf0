// Stand-in for Unity's navigation agent, not the engine's: it keeps its speed and destination but
// does not walk, as there is no navigation mesh.
using UnityEngine;

namespace UnityEngine.AI
{
    public class NavMeshAgent : Behaviour
    {
        public float speed = 3.5f;
        public Vector3 destination;
        public bool SetDestination(Vector3 target){
            destination = target;
            return true;
        }
    }
}
