// Stand-in for the NavMeshComponents package (UnityEngine.AI; no Unity here): NavMeshSurface
// builds and updates its NavMeshData. Nothing walks a navigation mesh here and no caller reads
// the data, so it holds nothing.
using UnityEngine;

namespace UnityEngine.AI
{
    public partial class NavMeshData : Object { }

    public partial class NavMeshSurface : MonoBehaviour
    {
        public NavMeshData navMeshData;

        public void BuildNavMesh() { navMeshData = new NavMeshData(); }

        public AsyncOperation UpdateNavMesh(NavMeshData data) { return new AsyncOperation(true); }
    }
}
