using UnityEngine;

/// <summary>
/// One behaviour of an enemy; its EnemyStateMachine sits on the same GameObject.
/// </summary>
public abstract class State : MonoBehaviour
{
    protected EnemyStateMachine stateMachine;

    protected virtual void Awake()
    {
        stateMachine = GetComponent<EnemyStateMachine>();
    }

    public abstract void EnterState();

    public virtual void UpdateState()
    {
    }

    public virtual void ExitState()
    {
    }

    protected float DistanceToPlayer()
    {
        return Vector3.Distance(transform.position, stateMachine.playerTransform.position);
    }
}
