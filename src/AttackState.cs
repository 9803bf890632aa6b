using MoreMountains.TopDownEngine;

/// <summary>
/// Stands and attacks; the attack animation's events deal the damage.
/// </summary>
public class AttackState : State
{
    public override void EnterState()
    {
        stateMachine.agent.isStopped = true;
        stateMachine.enemyAnimatorController.SetAttackAnimation();
    }

    public override void UpdateState()
    {
        if (DistanceToPlayer() > stateMachine.attackRange)
        {
            stateMachine.ChangeState(stateMachine.chaseState);
        }
    }

    /// <summary>
    /// Damages the player only while it is still within attackRange.
    /// </summary>
    public void DealDamage(int damage)
    {
        if (DistanceToPlayer() <= stateMachine.attackRange)
        {
            stateMachine.playerTransform.GetComponent<Health>().Damage(damage);
        }
    }
}
