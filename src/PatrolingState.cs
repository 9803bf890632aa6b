using UnityEngine;

/// <summary>
/// Walks between the spawn points of the room the enemy spawned in, in turn, until the player comes
/// within chaseRange.
/// </summary>
public class PatrolingState : State
{
    private int pointIndex = 0;

    public override void EnterState()
    {
        stateMachine.agent.isStopped = false;
        stateMachine.enemyAnimatorController.SetChaseAnimation();
        stateMachine.agent.SetDestination(stateMachine.roomSpawnedIn.spawnPoints[pointIndex].position);
    }

    public override void UpdateState()
    {
        if (DistanceToPlayer() <= stateMachine.chaseRange)
        {
            stateMachine.ChangeState(stateMachine.chaseState);
            return;
        }

        Transform[] points = stateMachine.roomSpawnedIn.spawnPoints;
        if (Vector3.Distance(transform.position, points[pointIndex].position) < 0.1f)
        {
            pointIndex = (pointIndex + 1) % points.Length;
            stateMachine.agent.SetDestination(points[pointIndex].position);
        }
    }
}
