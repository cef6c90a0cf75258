// Stand-in for the NavMeshComponents package (UnityEngine.AI; no Unity here): NavMeshSurface
// builds and updates its NavMeshData from the bounds of the active colliders under it. Nothing
// walks the mesh; it keeps what a build covered and how often it was built.
using UnityEngine;

namespace UnityEngine.AI
{
    public partial class NavMeshData : Object
    {
        public Bounds sourceBounds { get; internal set; }
        public int version { get; internal set; }
    }

    public partial class NavMeshSurface : MonoBehaviour
    {
        public NavMeshData navMeshData;

        public void BuildNavMesh()
        {
            navMeshData = new NavMeshData();
            Collect(navMeshData);
        }

        public AsyncOperation UpdateNavMesh(NavMeshData data)
        {
            Collect(data);
            return new AsyncOperation(true);
        }

        void Collect(NavMeshData data)
        {
            Bounds b = new Bounds(transform.position, Vector3.zero);
            foreach (Collider c in GetComponentsInChildren<Collider>()) if (c.enabled) b.Encapsulate(c.bounds);
            data.sourceBounds = b;
            data.version++;
        }
    }
}
