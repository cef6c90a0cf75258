/*
 * Runs a round of enemies and the shared visuals. SpawnEnemies takes enemies from the child
 * EnemyPool, places them on target points, reparents them and attaches a name label to each; the
 * reset methods send every enemy back to the pool. The other methods replay pooled particle
 * effects by picking a child of an effect holder, and choose cat or map materials either at random
 * or from the saved skin index. The SceneController, UIManager and EnemyPool references cached in
 * Awake are needed for the saved skin lookup, the UI count and spawning.
 */
using Firebase;
using Firebase.Analytics;
using System.Collections.Generic;
using UnityEngine;

public class GameManager : MonoBehaviour
{
    [SerializeField] private GenarateEnemyName genarateEnemyName;
    private SceneController sceneController;
    [HideInInspector] public EnemyPool enemyPool;
    private List<int> listPointMat = new List<int>();
    public GameObject enemyParent;
    public int numOfEnemy;
    public GameObject Player;
    public GameObject TargetController;
    public TargetPoint targetPoint;
    public Material[] CatMat;
    [Header("Effect")]
    public GameObject hitEffect;
    public GameObject speedUpEffect;
    public GameObject deadEffect;
    private UIManager uIManager;
    public GameObject enemyName;
    public Material[] MatMap;

    void Awake()
    {
        InitializeReferences();
    }
    public void InitializeReferences()
    {
        CacheComponents();
    }
    /// <summary>
    /// SceneController and UIManager come from parent objects and EnemyPool from a child, so this
    /// object must sit in that hierarchy.
    /// </summary>
    private void CacheComponents()
    {
        sceneController = GetComponentInParent<SceneController>();
        uIManager = GetComponentInParent<UIManager>();
        enemyPool = GetComponentInChildren<EnemyPool>();
    }
    public void SpawnEnemies(int enemyNum)
    {
        // Clears the previous round's points, names and labels before any new enemy draws a
        // position or a name.
        targetPoint.listPoint.Clear();
        listPointMat.Clear();
        GetComponentInParent<ListName>().ClearName();
        genarateEnemyName.HideAllLabels();
        numOfEnemy = enemyNum;
        // The count shown is one more than the number of enemies: 5 enemies display 6.
        uIManager.UpdateTextNumPeople(numOfEnemy + 1);

        // enemyNum must not exceed the pool's free enemies or the label children under enemyName,
        // or indexing throws.
        for (int i = 0; i < numOfEnemy; i++)
        {
            GameObject enemy = enemyPool.GetEnemy();
            // Set while the enemy is still under the pool, so the position is relative to the
            // pool; SetParent then keeps that world position.
            enemy.transform.localPosition = targetPoint.GetUniqueTargetPosition();
            enemy.transform.SetParent(enemyParent.transform);
            // Label i follows the enemy's third child, and its stamina bar reads the EnemyMovement
            // found from there.
            enemyName.transform.GetChild(i).GetComponent<EnemyName>().ShowForTarget(enemy.transform.GetChild(2));
            enemy.GetComponent<EnemyMovement>().Spawn();
        }
    }

    public void ResetEnemies()
    {
        enemyPool.ReturnAllEnemies();
    }
    public void ReturnEnemiesToPool()
    {
        enemyPool.ReturnAllEnemies();
    }

    public void PlaySpeedUpEffectAt(Vector3 position)
    {
        // Random.Range with ints excludes the maximum, so any index from 0 to childCount - 1 can
        // be picked; the holder needs at least one child.
        int randomIndex = Random.Range(0, speedUpEffect.transform.childCount);
        GameObject effect = speedUpEffect.transform.GetChild(randomIndex).gameObject;
        effect.transform.localPosition = position;
        effect.GetComponent<ParticleSystem>().Play();
    }
    public void PlaySpeedUpEffect(Vector3 position)
    {
        int randomIndex = Random.Range(0, speedUpEffect.transform.childCount);
        GameObject effect = speedUpEffect.transform.GetChild(randomIndex).gameObject;
        effect.transform.localPosition = position;
        effect.GetComponent<ParticleSystem>().Play();
    }

    public void PlayHitEffect(Vector3 position)
    {
        int randomIndex = Random.Range(0, hitEffect.transform.childCount);
        GameObject effect = hitEffect.transform.GetChild(randomIndex).gameObject;
        effect.transform.localPosition = position;
        effect.GetComponent<ParticleSystem>().Play();
    }
    public void PlayHitEffectAt(Vector3 position)
    {
        int randomIndex = Random.Range(0, hitEffect.transform.childCount);
        GameObject effect = hitEffect.transform.GetChild(randomIndex).gameObject;
        effect.transform.localPosition = position;
        effect.GetComponent<ParticleSystem>().Play();
    }

    public Material PickRandomMapMaterial()
    {
        int randomIndex = Random.Range(0, MatMap.Length);
        return MatMap[randomIndex];
    }

    public Material GetPlayerSkinMaterial()
    {
        // GetInt returns 0 when the key is not saved, so a new player gets CatMat[0]; a saved
        // index beyond the array throws.
        int matIndex = PlayerPrefs.GetInt(sceneController.key_skin_player);
        return CatMat[matIndex];
    }
    public Material GetSavedSkinMaterial()
    {
        int matIndex = PlayerPrefs.GetInt(sceneController.key_skin_player);
        return CatMat[matIndex];
    }
    public Material PickRandomCatMaterial()
    {
        int randomIndex = Random.Range(0, CatMat.Length);
        return CatMat[randomIndex];
    }
    public Material GetRandomMatMapMaterial()
    {
        return MatMap[Random.Range(0, MatMap.Length)];
    }
    public Material GetRandomCatMaterial()
    {
        int randomIndex = Random.Range(0, CatMat.Length);
        return CatMat[randomIndex];
    }
    public void ShowDeathEffectAt(Vector3 position)
    {
        // Uses the first inactive effect under the holder's first child and sets its world
        // position, not a local one. If all are active, no effect is shown.
        GameObject groupEffect = deadEffect.transform.GetChild(0).gameObject;
        for (int i = 0; i < groupEffect.transform.childCount; i++)
        {
            GameObject effect = groupEffect.transform.GetChild(i).gameObject;
            if (!effect.activeSelf)
            {
                effect.transform.position = position;
                effect.SetActive(true);
                return;
            }
        }
    }
    public void ShowDeathEffect(Vector3 position)
    {
        GameObject groupEffect = deadEffect.transform.GetChild(0).gameObject;
        for (int i = 0; i < groupEffect.transform.childCount; i++)
        {
            GameObject effect = groupEffect.transform.GetChild(i).gameObject;
            if (!effect.activeSelf)
            {
                effect.transform.position = position;
                effect.SetActive(true);
                return;
            }
        }
    }
}
