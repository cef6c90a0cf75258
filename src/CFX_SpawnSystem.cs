using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// CFX Spawn System
/// Handles pooling of instantiated prefabs.
///
/// To spawn: Use CFX_SpawnSystem.Spawn instead of Instantiate()
/// To preload objects: Add them to the PreloadPrefabs array.
/// </summary>
public class CFX_SpawnSystem : MonoBehaviour
{
    /// <summary>
    /// Static members all go through this field, so a CFX_SpawnSystem must have run Awake before
    /// Spawn, RegisterPool, DestroyPool or AllObjectsLoaded is used.
    /// </summary>
    static CFX_SpawnSystem instance;

    public bool HideInstances = false; //Hide the pooled instances in the hierarchy.

    private bool _allObjectsLoaded = false;

    public GameObject[] PreloadPrefabs = new GameObject[0];    //Prefabs to preload
    /// <summary>
    /// Paired by index with PreloadPrefabs, so it needs at least as many entries.
    /// </summary>
    public int[] PreloadCounts = new int[0];                    //Amount to preload for each prefab. Use Spawn to activate them.

    /// <summary>
    /// Keys are the prefab's instance ID, so Spawn must be given the prefab itself, not one of its
    /// spawned copies.
    /// </summary>
    private Dictionary <int, List<GameObject>> spawnedObjectLists = new Dictionary<int, List<GameObject>> ();    //A list of instantiated objects per prefab
    private Dictionary <int, int> nextSpawnID = new Dictionary<int, int> ();                                      //Indexes of next object to get, per prefab

    void Awake ()
    {
        SetInstance();
    }

    void Start ()
    {
        PreloadAll();
    }

    /// <summary>
    /// Registers this component as the active spawn system.
    /// </summary>
    public void SetInstance()
    {
        if (instance != null)
        {
            Debug.LogWarning (CipherStrings.Decrypt ("iVDOXMUMaXcD3lKNONOFxRVAJFex0gGZDYfqtdSVfbKWIed4heluXkv3tIBjoP5zo7E9jNAh6ZU+k0w+PgXyIXVBTCQjqSJ4GkxFvd0xzHJbQT3XVw4hNU2UaiaIJuMshfSatp2iqkN1ulO1fsjkmgSdufoPpUZVTxt3IyXGJsQ=", true));
        }
        // The last component to call this wins, and pools held by the earlier one are no longer
        // reached through the static calls.
        instance = this;
    }

    /// <summary>
    /// Loads the full pools.
    /// </summary>
    public void PreloadAll()
    {
        // Stays false while preloading, so AllObjectsLoaded reads false until Start has run.
        _allObjectsLoaded = false;
        for(int i = 0; i < PreloadPrefabs.Length; i++)
        {
            RegisterPool(PreloadPrefabs[i], PreloadCounts[i]);
        }
        _allObjectsLoaded = true;
    }

    /// <summary>
    /// Gets the next object from the pool.
    /// </summary>
    /// <returns>The next object.</returns>
    /// <param name="obj">The prefab to get the instantiated object from.</param>
    /// <param name="autoActivate">If set to <c>true</c>, auto activates the game object.</param>
    public static GameObject Spawn (GameObject obj, bool autoActivate = true)
    {
        int objId = obj.GetInstanceID ();

        if (!instance.nextSpawnID.ContainsKey (objId))
        {
            Debug.LogError (CipherStrings.Decrypt ("B06OYbyXFUxrhqaXERzEXSzOAA0T3fKL8sahomXsYEQHni7tcoZ7l1wYbFZe7m2WDh7Z0IVLVpAPw5kBsem1u3SpLwSp6zrAuZkQExFDDQ6+AaICoOu0I33iyDbebHfXG+WKBRtKqsXFAzSvI+foQxi/cimJZsFqng8BzNMAJlk=", true) + obj.name + CipherStrings.Decrypt ("P0EbpSqsnmN2P5EhfrGWu5BTnLK7dhHamXYy5aiHAStV/4d0mRlSO65u4nezwQBc/iIpNuXk7Ejj7vswRfF7aaWas7UBzwhU2bdnqe1Au0BKJapAramWWrxKRHG/BWgGllWqy7Ww5Cvuy1/J3norOAjIS2CtExeWLEB2//LdQTA=", true) + objId + CipherStrings.Decrypt ("mlkEp9h7tCh036FUVZ4WaxStkSR6pNwr/SBj9NNuTM0xUsDCUU9iR3GR6+QOmCU+oe1JpLBkD1mDNgHsQkO51unJWYQ2eGPCTAk33IOCCv0UBvmxx+WvYpuui61jNZsSgdzQmgIp0QZr3CfxOmbUfYbz7yDl8L/4+QkTeUZNO6o=", true));
            return null;
        }
        // A pool registered with a count of zero has nothing to hand out.
        if (instance.spawnedObjectLists [objId].Count == 0)
        {
            return null;
        }

        int nextObjId = instance.nextSpawnID [objId];
        instance.nextSpawnID [objId]++;
        // Hands instances out in turn and wraps. With a pool of 3, calls return indexes 0, 1, 2,
        // 0, whether or not an instance is still active.
        if (instance.nextSpawnID [objId] >= instance.spawnedObjectLists [objId].Count)
        {
            instance.nextSpawnID [objId] = 0;
        }

        GameObject go = instance.spawnedObjectLists [objId] [nextObjId];
        if (autoActivate)
        {
            go.SetActive (true);
        }
        return go;
    }

    void AllocateObjectPool(GameObject obj, int count)
    {
        // Registering the same prefab again appends to its list and keeps the current spawn index.
        int objId = obj.GetInstanceID ();

        //Create the list, if it hasn't been
        if (!spawnedObjectLists.ContainsKey (objId))
        {
            spawnedObjectLists.Add (objId, new List<GameObject>());
            nextSpawnID.Add (objId, 0);
        }

        //Instantiate the objects
        for (int i = 0; i < count; i++)
        {
            GameObject instanceObj = Instantiate (obj);
            // Copies start inactive and become visible only when Spawn activates them.
            instanceObj.SetActive (false);

            CFX_AutoDestructShuriken [] adsArr = instanceObj.GetComponentsInChildren<CFX_AutoDestructShuriken>(true);
            foreach(CFX_AutoDestructShuriken ads in adsArr)
            {
                // Makes auto-destruct deactivate the copy instead of destroying it, so the pooled
                // instance can be handed out again.
                ads.DeactivateOnly = true;
            }

            CFX_LightIntensityFade [] lifArr = instanceObj.GetComponentsInChildren<CFX_LightIntensityFade>(true);
            foreach (CFX_LightIntensityFade lif in lifArr)
            {
                // Keeps the light fade from destroying the pooled copy when it finishes.
                lif.DestroyOnFinish = false;
            }

            spawnedObjectLists [objId].Add (instanceObj);
            if (HideInstances)
            {
                instanceObj.hideFlags = HideFlags.HideInHierarchy;
            }
        }
    }

    /// <summary>
    /// Destroys the object pool.
    /// </summary>
    /// <param name="obj">The prefab that's in the pool.</param>
    public static void DestroyPool (GameObject obj)
    {
        instance.DestroyObjectPool (obj);
    }

    void DestroyObjectPool (GameObject obj)
    {
        int objId = obj.GetInstanceID ();

        if (!spawnedObjectLists.ContainsKey (objId))
        {
            Debug.LogWarning (CipherStrings.Decrypt ("AMzAFk3ZpdXtoohy7da/YmUCBwxOmqJt1bWCC4t7FyE0KFDmOaxh2ftgUOfJjwPKrUbmkKBbo9DHSxCISOa9fBAB12+8wQsI1JbabTRT/3c5CnXL4vlAvGFRl5vkyrOMoSTluFNXPb3nnPOOKfbPokbMT5YXQ+NextSQ2UpF4p4=", true) + obj.name + CipherStrings.Decrypt ("O80E70FvpUxQy0pMrYHEHHqrf4ChhKMA248UYBeMv0r9JQGc1vit7YAyHHLZTKrguKU2l5sfhJ7brEyIUojpJ78OMfwJ1vL2+SrXmbU5X8StbyJXM5u/33dKDNF57m+46DEIlUHcX2f+fL0BHcbx475ezwOeDynJPVvN5fOt29s=", true) + objId + CipherStrings.Decrypt ("ffHqaa7VbFoR8DEM4tqTWG0ZL+nu+BN5/AXVo/36Zpif/VZOX94j8Szy/DizhzkMgs7j0Hmux3IrUiDar37x7uI7rDZp4DEKVE03tIP5Cz9LYvviLKjz4YFBx2ZgwuxN1znU+VEZa+Bbt6L91foX/+twGENCKUYw0fM2HuCk74E=", true));
            return;
        }

        //Destroy and discard the objects
        for (int i = spawnedObjectLists [objId].Count - 1; i >= 0; i--)
        {
            // Walking backward keeps RemoveAt from shifting entries not yet visited.
            GameObject instanceObj = spawnedObjectLists [objId] [i];
            spawnedObjectLists [objId].RemoveAt (i);

            Destroy (instanceObj);
        }
        // Dropping both entries makes a later Spawn for this prefab log an error and return null,
        // and a later RegisterPool start a fresh list at index 0.
        spawnedObjectLists.Remove (objId);
        nextSpawnID.Remove (objId);
    }

    /// <summary>
    /// Returns true when all the preload start function has executed completely.
    ///
    /// Initialization happens in "PreloadAll"
    /// </summary>
    public static bool AllObjectsLoaded
    {
        get { return instance._allObjectsLoaded; }
    }

    /// <summary>
    /// Allocates a new GameObject pool with the given size. (The object will be loaded either way, even if it has a pool size of 0)
    /// </summary>
    /// <param name="obj">This game object.</param>
    /// <param name="count">The size of the pool.</param>
    public static void RegisterPool (GameObject obj, int count = 1)
    {
        instance.AllocateObjectPool (obj, count);
    }
}
