/*
 * Pre-creates 35 enemy instances, hands them out and takes them back, tracking free objects in
 * listEnemy and handed-out ones in listUsed. A free enemy is inactive, kinematic, parked at
 * originPos and parented under the pool. Taking one moves it between the lists and turns the
 * kinematic and active flags the other way.
 */
using System.Collections.Generic;
using UnityEngine;

public class EnemyPool : MonoBehaviour
{
    [SerializeField] private GameObject enemyPrefab;
    public List<GameObject> listEnemy = new List<GameObject>();
    public List<GameObject> listUsed = new List<GameObject>();
    private int limit = 35;
    private Vector3 originPos = new Vector3(-100, -100, -100);


    void Awake()
    {
        InitializePool();
    }
    public void InitializePool()
    {
        CreateEnemies();
    }
    void CreateEnemies()
    {
        for (int i = 0; i < limit; i++)
        {
            GameObject tmp = Instantiate(enemyPrefab);
            tmp.GetComponent<Rigidbody>().isKinematic = true;
            // With no parent yet, localPosition is the world position, and SetParent keeps the
            // world position, so the copy stays parked at originPos.
            tmp.transform.localPosition = originPos;
            listEnemy.Add(tmp);
            tmp.transform.SetParent(this.transform);
            tmp.SetActive(false);
        }
    }
    public GameObject GetEnemy()
    {
        // Always takes the front of the free list. Once all 35 are out without returns, index 0 on
        // the empty list throws ArgumentOutOfRangeException.
        GameObject res = listEnemy[0];
        res.GetComponent<Rigidbody>().isKinematic = false;
        listUsed.Add(res);
        listEnemy.Remove(res);
        res.SetActive(true);
        return res;
    }
    public GameObject TakeEnemy()
    {
        GameObject res = listEnemy[0];
        res.GetComponent<Rigidbody>().isKinematic = false;
        listUsed.Add(res);
        listEnemy.Remove(res);
        res.SetActive(true);
        return res;
    }
    public void ReturnAllEnemies()
    {
        for (int i = 0; i < listUsed.Count; i++)
        {
            GameObject tmp = listUsed[i];
            tmp.transform.localScale = new Vector3(1, 1, 1);
            listEnemy.Add(tmp);
            tmp.SetActive(false);
            tmp.transform.localPosition = originPos;
            tmp.GetComponent<Rigidbody>().isKinematic = true;
            tmp.transform.SetParent(this.transform);
        }
        listUsed.Clear();
        // This second pass resets every free enemy: ones never handed out and the ones just moved
        // over.
        for (int i = 0; i < listEnemy.Count; i++)
        {
            GameObject tmp = listEnemy[i];
            tmp.transform.localScale = new Vector3(1, 1, 1);
            tmp.SetActive(false);
            tmp.transform.localPosition = originPos;
            tmp.GetComponent<Rigidbody>().isKinematic = true;
            tmp.transform.SetParent(this.transform);
        }
    }
    public void ReturnEnemy(GameObject enemy)
    {
        // Remove does nothing if the enemy is not in listUsed, but Add still runs, so returning
        // the same enemy twice puts it in listEnemy twice.
        listUsed.Remove(enemy);
        listEnemy.Add(enemy);
        enemy.SetActive(false);
        // localPosition is applied under the current parent before SetParent, which then keeps
        // that world position under the pool.
        enemy.transform.localPosition = originPos;
        enemy.GetComponent<Rigidbody>().isKinematic = true;
        enemy.transform.SetParent(this.transform);
    }
    public void ReleaseEnemy(GameObject enemy)
    {
        listUsed.Remove(enemy);
        listEnemy.Add(enemy);
        enemy.SetActive(false);
        enemy.transform.localPosition = originPos;
        enemy.GetComponent<Rigidbody>().isKinematic = true;
        enemy.transform.SetParent(this.transform);
    }
}
