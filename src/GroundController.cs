/*
 * Chooses one ground map at random, sizes it and the point container for the level, then shrinks
 * both toward a fixed end size while the navmesh is refreshed. ActivateRandomMap must run first,
 * because it sets MapPlay, finalSize and the shared indexMap on sceneController.
 * ActivateMatchingPoint then sets needScale. That flag drives ShrinkMapScale in FixedUpdate and
 * RefreshNavMesh in Update until the map reaches x ≤ 3 or sceneController.isWin is set.
 */
using UnityEngine;
using UnityEngine.AI;

public partial class GroundController : MonoBehaviour
{
    public NavMeshSurface navMeshSurface;
    public GameObject MapGround;
    public Transform[] Map;
    [SerializeField]
    private Transform MapPlay;
    public GameObject AllPoint;
    Vector3 finalSize;
    bool needScale;
    Vector3 reduceSize = new Vector3(0.002f, 0, 0.002f);
    int count = 100;
    [SerializeField]
    private SceneController sceneController;
    public GameObject point;
    int lastMap = -1;
    private void Start()
    {
        // Runs OnInital once when the component starts.
        OnInital();
    }
    public void ActivateRandomMap(int level)
    {
        ReformatSize();
        AllPoint.transform.SetParent(point.transform);
        AllPoint.transform.localScale = new Vector3(10, 1, 10);
        int indexMap = Random.Range(0, Map.Length);
        // Redraws until the pick differs from the previous map. The Length > 1 guard stops an
        // endless loop when there is a single map.
        while (indexMap == lastMap && Map.Length > 1)
        {
            indexMap = Random.Range(0, Map.Length);
        }
        lastMap = indexMap;
        // Uses the same index for the MapGround child and the Map entry, so both lists must be in
        // the same order.
        for (int i = 0; i < MapGround.transform.childCount; i++)
        {
            if (i == indexMap)
            {
                MapGround.transform.GetChild(i).gameObject.SetActive(true);
            }
            else
            {
                MapGround.transform.GetChild(i).gameObject.SetActive(false);
            }
        }
        MapPlay = Map[indexMap];
        sceneController.indexMap = indexMap;
        // Resets x and z to 10 and keeps the authored height.
        MapPlay.transform.localScale = new Vector3(10, MapPlay.transform.localScale.y, 10);
        InitScale(level);
        MapPlay.transform.GetComponentInChildren<MeshRenderer>().sharedMaterial = GetComponent<GameManager>().GetRandomMatMapMaterial();
        // Keeps y so the end snap in ShrinkMapScale leaves the height alone.
        finalSize = new Vector3(3, MapPlay.transform.localScale.y, 3);
        navMeshSurface.BuildNavMesh();
    }
    private void InitScale(int index)
    {
        float size;
        // For example, level 20 gives a size in [9, 10) for the first child and every point.
        if (index < 15)
        {
            size = Random.Range(8f, 9f);
        }
        else
        {
            size = Random.Range(9f, 10f);
        }
        MapPlay.transform.GetChild(0).localScale = new Vector3(size, 1, size);
        for (int i = 0; i < AllPoint.transform.childCount; i++)
        {
            Transform child = AllPoint.transform.GetChild(i);
            child.localScale = new Vector3(size, 1, size);
        }
    }

    private void ReformatSize()
    {
        for (int i = 0; i < MapGround.transform.childCount; i++)
        {
            Transform child = MapGround.transform.GetChild(i);
            child.localScale = new Vector3(10, 1, 10);
        }
        for (int i = 0; i < AllPoint.transform.childCount; i++)
        {
            Transform child = AllPoint.transform.GetChild(i);
            child.localScale = new Vector3(10, 1, 10);
        }
    }
    public void ActivateMatchingPoint()
    {
        // Only the second child of AllPoint holds per-map points. The one at indexMap stays
        // active.
        for (int i = 0; i < AllPoint.transform.GetChild(1).childCount; i++)
        {
            if (i == sceneController.indexMap)
            {
                AllPoint.transform.GetChild(1).GetChild(i).gameObject.SetActive(true);
            }
            else
            {
                AllPoint.transform.GetChild(1).GetChild(i).gameObject.SetActive(false);
            }

        }
        needScale = true;
    }
    public void ShrinkMapScale()
    {
        if (!needScale || sceneController.isWin)
        {
            return;
        }
        // At 0.002 per fixed step, going from 10 to 3 takes about 3500 steps.
        MapPlay.localScale -= reduceSize;
        AllPoint.transform.localScale -= reduceSize;
        // Snaps to finalSize so an overshoot below 3 is not kept, then stops shrinking.
        if (MapPlay.localScale.x <= 3)
        {
            MapPlay.localScale = finalSize;
            AllPoint.transform.localScale = finalSize;
            needScale = false;
        }
    }
    public void RefreshNavMesh()
    {
        if (needScale)
        {
            // count starts at 100, so the first call during a shrink updates at once. After that
            // it updates every 50th call. count is not reset when shrinking ends.
            if (count >= 50)
            {
                count = 0;
                navMeshSurface.UpdateNavMesh(navMeshSurface.navMeshData);
            }
            count++;
        }
    }
    private void FixedUpdate()
    {
        ShrinkMapScale();
    }
    private void Update()
    {
        RefreshNavMesh();
    }
}
