// Stand-in for A* Pathfinding's AIPath movement script. There is no graph and no search: each
// frame it heads straight for its target at maxSpeed. Written for this project from the way its
// scripts call the package; it is not A* Pathfinding's code.
using UnityEngine;

namespace Pathfinding
{
    public class AIPath : MonoBehaviour
    {
        public Transform target;
        public float maxSpeed = 5f;
        public Vector3 desiredVelocity;

        // Zero within 0.1 of the target, or with no target.
        void Update()
        {
            Vector3 toTarget = target == null ? Vector3.zero : target.position - transform.position;
            desiredVelocity = toTarget.magnitude <= 0.1f ? Vector3.zero : toTarget.normalized * maxSpeed;
            transform.position += desiredVelocity * Time.deltaTime;
        }
    }
}
