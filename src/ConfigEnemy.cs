using UnityEngine;

/// <summary>
/// Defaults are hidden in the Inspector; ApplyConfig or ApplyConfigValues overrides both values
/// together.
/// </summary>
public class ConfigEnemy : MonoBehaviour
{
    [HideInInspector]
    public int MaxEnemyCount = 13;
    [HideInInspector]
    public int MinEnemyCount = 12;
    private void SetMinEnemyCount(int minCount)
    {
        MinEnemyCount = minCount;
    }

    /// <summary>
    /// Values are stored as given, with no check for zero or negative counts.
    /// </summary>
    public void ApplyConfig(int maxCount, int minCount)
    {
        SetMaxEnemyCount(maxCount);
        SetMinEnemyCount(minCount);
    }
    private void SetMaxEnemyCount(int maxCount)
    {
        MaxEnemyCount = maxCount;
    }

    public void ApplyConfigValues(int maxCount, int minCount)
    {
        SetMaxEnemyCount(maxCount);
        SetMinEnemyCount(minCount);
    }
}
