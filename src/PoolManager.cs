using UnityEngine;

/// <summary>
/// Holds the pools of the enemies' effects; Instance is set at Awake.
/// </summary>
public class PoolManager : MonoBehaviour
{
    /// <summary>
    /// Set by the most recent Awake and null until a PoolManager wakes, so it must not be read
    /// before then.
    /// </summary>
    public static PoolManager Instance;

    [Header("SoulReaper FX")]
    public ObjectPool bloodImpactPool;
    public ObjectPool bloodImpactZenlebexPool;
    public ObjectPool enemyDeathExplosionPool;

    [Header("Golem")]
    public ObjectPool stoneImpactPool;
    public ObjectPool stoneImpactZenlebexPool;
    public ObjectPool stoneDeathExplosionPool;

    private void Awake()
    {
        Instance = this;
    }

    /// <summary>
    /// Each getter returns its field as assigned, or null when no pool was set. Per the headers,
    /// the blood pools serve SoulReapers and the stone pools Golems.
    /// </summary>
    public ObjectPool GetBloodImpactPool()
    {
        return bloodImpactPool;
    }

    public ObjectPool GetBloodImpactZenlebexPool()
    {
        return bloodImpactZenlebexPool;
    }

    public ObjectPool GetEnemyDeathExplosionPool()
    {
        return enemyDeathExplosionPool;
    }

    public ObjectPool GetStoneImpactPool()
    {
        return stoneImpactPool;
    }

    public ObjectPool GetStoneImpactZenlebexPool()
    {
        return stoneImpactZenlebexPool;
    }

    public ObjectPool GetStoneDeathExplosionPool()
    {
        return stoneDeathExplosionPool;
    }
}
