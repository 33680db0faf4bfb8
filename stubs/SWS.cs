// Stand-in for the SWS path-following asset, which no registry serves: while enabled, splineMove
// moves its object along its waypoints at its speed; Stop() halts it.
using UnityEngine;

namespace SWS
{
    public class splineMove : MonoBehaviour
    {
        public Vector3[] waypoints;
        public float speed;
        int next;

        void Update()
        {
            if (next == waypoints.Length) return;
            var way = waypoints[next] - transform.position;
            float step = speed * Time.deltaTime;
            if (way.magnitude <= step) transform.position = waypoints[next++];
            else transform.position += way.normalized * step;
        }

        public void Stop() => enabled = false;
    }
}
