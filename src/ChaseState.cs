/// <summary>
/// Heads for the player; attacks within attackRange and goes back to sleep beyond chaseRange.
/// </summary>
public class ChaseState : State
{
    public override void EnterState()
    {
        stateMachine.agent.isStopped = false;
        stateMachine.enemyAnimatorController.SetChaseAnimation();
    }

    public override void UpdateState()
    {
        float distance = DistanceToPlayer();
        if (distance <= stateMachine.attackRange)
        {
            stateMachine.ChangeState(stateMachine.attackState);
        }
        else if (distance > stateMachine.chaseRange)
        {
            stateMachine.ChangeState(stateMachine.sleepState);
        }
        else
        {
            stateMachine.agent.SetDestination(stateMachine.playerTransform.position);
        }
    }
}
