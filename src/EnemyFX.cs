/*
 * Spawns hit and death particle effects at this enemy's position by taking objects from shared
 * pools. Start overwrites each pool field, whatever was set in the Inspector, with the pool
 * returned by the PoolManager singleton. The Play methods therefore need Start to have run and
 * PoolManager.Instance to exist by then.
 */
using UnityEngine;

public class EnemyFX : MonoBehaviour
{
    [Header("SoulReaper FX")]
    public ObjectPool bloodImpactPool;
    public ObjectPool bloodImpactZenlebexPool;
    public ObjectPool enemyDeathExplosionPool;

    /// <summary>
    /// Stone effects serve Golem enemies and blood effects serve SoulReaper, as chosen in
    /// EnemyHealth.
    /// </summary>
    [Header("Golem")]
    public ObjectPool stoneImpactPool;
    public ObjectPool stoneImpactZenlebexPool;
    public ObjectPool stoneDeathExplosionPool;

    private void Start()
    {
        bloodImpactPool = PoolManager.Instance.GetBloodImpactPool();
        bloodImpactZenlebexPool = PoolManager.Instance.GetBloodImpactZenlebexPool();
        enemyDeathExplosionPool = PoolManager.Instance.GetEnemyDeathExplosionPool();

        stoneImpactPool = PoolManager.Instance.GetStoneImpactPool();
        stoneImpactZenlebexPool = PoolManager.Instance.GetStoneImpactZenlebexPool();
        stoneDeathExplosionPool = PoolManager.Instance.GetStoneDeathExplosionPool();
    }

    /// <summary>
    /// Works with any pool; the named methods below do the same for one fixed pool each.
    /// </summary>
    public void PlayParticleEffect(ObjectPool objectPool)
    {
        GameObject particleObject = objectPool.GetObject();
        // Only the position is set; the pooled object's rotation is left as it was.
        particleObject.transform.position = transform.position;
    }

    public void PlayBloodImpactParticle()
    {
        GameObject particleObject = bloodImpactPool.GetObject();
        particleObject.transform.position = transform.position;
    }
    public void PlayBloodImpactZenlebexParticle()
    {
        GameObject particleObject = bloodImpactZenlebexPool.GetObject();
        particleObject.transform.position = transform.position;
    }
    public void PlayEnemyDeathExplosionParticle()
    {
        GameObject particleObject = enemyDeathExplosionPool.GetObject();
        particleObject.transform.position = transform.position;
    }
    
    public void PlayStoneImpactParticle()
    {
        GameObject particleObject = stoneImpactPool.GetObject();
        particleObject.transform.position = transform.position;
    }
    public void PlayStoneImpactZenlebexParticle()
    {
        GameObject particleObject = stoneImpactZenlebexPool.GetObject();
        particleObject.transform.position = transform.position;
    }
    public void PlayStoneDeathExplosionParticle()
    {
        GameObject particleObject = stoneDeathExplosionPool.GetObject();
        particleObject.transform.position = transform.position;
    }

}
