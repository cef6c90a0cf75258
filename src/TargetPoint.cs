/*
 * Caches the child transforms of two container objects per map and hands out random positions from
 * the current map's set. Awake groups the grandchildren of TargetObj and GotargetObj into lists
 * indexed by child order, which serve as map indices. LoadTargetsForMap or ReloadTargetsForMap
 * then copies the lists for sceneController.indexMap into targetPos and goTargetPos. Positions
 * from targetPos are handed out without repeats, tracked through listPoint, while goTargetPos
 * positions may repeat.
 */
using System.Collections.Generic;
using UnityEngine;

public class TargetPoint : MonoBehaviour
{
    public List<Transform> targetPos = new List<Transform>();
    public List<Transform> goTargetPos = new List<Transform>();
    public List<int> listPoint = new List<int>();

    public GameObject TargetObj, GotargetObj;
    [SerializeField]
    private SceneController sceneController;
    /// <summary>
    /// The outer index is a child of TargetObj, one per map in child order; the inner list holds
    /// that child's own children. listGoTargetTranform mirrors this for GotargetObj.
    /// </summary>
    public List<List<Transform>> listTargetTranform = new List<List<Transform>>();
    public List<List<Transform>> listGoTargetTranform = new List<List<Transform>>();

    public void CacheAllTargets()
    {
        CollectTargetTransforms();
    }

    void CollectTargetTransforms()
    {
        for (int i = 0; i < TargetObj.transform.childCount; i++)
        {
            List<Transform> listInAtIndex = new List<Transform>();
            for (int j = 0; j < TargetObj.transform.GetChild(i).childCount; j++)
            {
                Transform childObj = TargetObj.transform.GetChild(i).GetChild(j);
                listInAtIndex.Add(childObj);
            }
            listTargetTranform.Add(listInAtIndex);
        }
        for (int i = 0; i < GotargetObj.transform.childCount; i++)
        {
            List<Transform> listInAtIndex = new List<Transform>();
            for (int j = 0; j < GotargetObj.transform.GetChild(i).childCount; j++)
            {
                Transform childObj = GotargetObj.transform.GetChild(i).GetChild(j);
                listInAtIndex.Add(childObj);
            }
            listGoTargetTranform.Add(listInAtIndex);
        }
    }

    public Vector3 GetRandomGoTargetPosition()
    {
        // Any index from 0 to Count - 1 may come back, repeats included. An empty goTargetPos
        // makes the lookup throw ArgumentOutOfRangeException.
        int indexOfPoint = Random.Range(0, goTargetPos.Count);
        return goTargetPos[indexOfPoint].position;
    }

    /// <summary>
    /// Needs the cache built in Awake, and sceneController.indexMap must be below the number of map
    /// children. Clearing first means the lists hold only the current map's points.
    /// </summary>
    public void LoadTargetsForMap()
    {
        targetPos.Clear();
        goTargetPos.Clear();
        int indexOfMap = sceneController.indexMap;
        for (int i = 0; i < listTargetTranform[indexOfMap].Count; i++)
        {
            Transform po = listTargetTranform[indexOfMap][i];
            targetPos.Add(po);
        }
        for (int i = 0; i < listGoTargetTranform[indexOfMap].Count; i++)
        {
            Transform po = listGoTargetTranform[indexOfMap][i];
            goTargetPos.Add(po);
        }
    }

    public void ReloadTargetsForMap()
    {

        targetPos.Clear();
        goTargetPos.Clear();
        int indexOfMap = sceneController.indexMap;
        for (int i = 0; i < listTargetTranform[indexOfMap].Count; i++)
        {
            Transform po = listTargetTranform[indexOfMap][i];
            targetPos.Add(po);
        }
        for (int i = 0; i < listGoTargetTranform[indexOfMap].Count; i++)
        {
            Transform po = listGoTargetTranform[indexOfMap][i];
            goTargetPos.Add(po);
        }
    }

    /// <summary>
    /// Redraws until the index is not in listPoint, then records it. listPoint is not cleared here,
    /// so repeated calls return distinct points. With four points and listPoint {0, 2}, only 1 or 3
    /// can be returned.
    /// </summary>
    public Vector3 GetUniqueTargetPosition()
    {
        int indexOfPoint = Random.Range(0, targetPos.Count);
        do
            indexOfPoint = Random.Range(0, targetPos.Count);
        while (listPoint.Contains(indexOfPoint));
        listPoint.Add(indexOfPoint);
        return targetPos[indexOfPoint].position;
    }

    public Vector3 PickUniqueTargetPosition()
    {
        int indexOfPoint = Random.Range(0, targetPos.Count);
        do
            indexOfPoint = Random.Range(0, targetPos.Count);
        while (listPoint.Contains(indexOfPoint));
        listPoint.Add(indexOfPoint);
        return targetPos[indexOfPoint].position;
    }

    public Vector3 PickRandomGoTargetPosition()
    {
        int indexOfPoint = Random.Range(0, goTargetPos.Count);
        return goTargetPos[indexOfPoint].position;
    }

    private void Awake()
    {
        CacheAllTargets();
    }
}
