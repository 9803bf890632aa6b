/// <summary>
/// Stops the enemy and plays its death; the death animation's event returns it to its pool.
/// </summary>
public class DeathState : State
{
    public override void EnterState()
    {
        stateMachine.isDead = true;
        stateMachine.agent.isStopped = true;
        stateMachine.enemyAnimatorController.SetDeathAnimation();

        EnemyFX enemyFX = GetComponent<EnemyFX>();
        if (stateMachine.enemyType == EnemyStateMachine.EnemyType.SoulReaper)
        {
            enemyFX.PlayEnemyDeathExplosionParticle();
        }
        else if (stateMachine.enemyType == EnemyStateMachine.EnemyType.Golem)
        {
            enemyFX.PlayStoneDeathExplosionParticle();
        }
    }

    public void ReturnEnemy()
    {
        stateMachine.enemyPool.ReturnObject(gameObject);
    }
}
