/// <summary>
/// Stands still until the player comes within chaseRange.
/// </summary>
public class SleepState : State
{
    public override void EnterState()
    {
        stateMachine.agent.isStopped = true;
        stateMachine.enemyAnimatorController.SetIdleAnimation();
    }

    public override void UpdateState()
    {
        if (DistanceToPlayer() <= stateMachine.chaseRange)
        {
            stateMachine.ChangeState(stateMachine.chaseState);
        }
    }
}
