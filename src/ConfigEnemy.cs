/*
 * Holds the enemy spawn count and delay, which stay at 13 and 12 until either Apply method sets
 * both together.
 */
using UnityEngine;

public class ConfigEnemy : MonoBehaviour
{
    [HideInInspector]
    public int SpawnCount = 13;
    [HideInInspector]
    public int SpawnDelay = 12;
    private void SetSpawnDelay(int delay)
    {
        SpawnDelay = delay;
    }

    public void ApplyConfig(int count, int delay)
    {
        SetSpawnCount(count);
        SetSpawnDelay(delay);
    }
    private void SetSpawnCount(int count)
    {
        SpawnCount = count;
    }

    public void ApplyConfigValues(int count, int delay)
    {
        SetSpawnCount(count);
        SetSpawnDelay(delay);
    }
}
