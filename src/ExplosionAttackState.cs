/// <summary>
/// The boss's explosion attack; the end of its animation puts the boss to sleep.
/// </summary>
public class ExplosionAttackState : State
{
    public override void EnterState()
    {
        stateMachine.agent.isStopped = true;
        stateMachine.enemyAnimatorController.SetExplosionAttackAnimation();
    }

    public void Explode()
    {
        stateMachine.bossFX.PlayBossExplosionFX();
    }
}
