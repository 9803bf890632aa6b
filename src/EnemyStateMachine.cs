/*
 * Runs an enemy's behaviour through state components found on its children, calling ExitState and
 * EnterState on each switch and UpdateState every frame. Start finds the Player by tag and enters
 * currentState, which must already be assigned because Awake does not set it. Boss enemies also
 * break into the explosion attack on a timer.
 */
using UnityEngine;
using UnityEngine.AI;

public class EnemyStateMachine : MonoBehaviour
{
    [Header("Agent")] public NavMeshAgent agent;
    [Header("Animator")] public Animator animator;
    [Header("EnemyPool")] public ObjectPool enemyPool;
    [Header("Animator Controller")] public EnemyAnimatorController enemyAnimatorController;
    [Header("States")] public SleepState sleepState;
    public ChaseState chaseState;
    public DeathState deathState;
    public AttackState attackState;
    public PatrolingState patrolingState;
    public ExplosionAttackState explosionAttackState;
    public State currentState;
    public Transform playerTransform;
    public Room roomSpawnedIn;
    public BossFX bossFX;
    [Header("Detection Ranges")] public float chaseRange;
    public float attackRange;
    [Header("Explosion")] 
    public float explosionInterval = 7f;
    public float lastExplosionTime;
    public EnemyType enemyType;
    public bool isDead = false;
    public enum EnemyType
    {
        SoulReaper,
        Golem,
        Boss
    }
    private void Awake()
    {
        agent = GetComponent<NavMeshAgent>();
        enemyAnimatorController = GetComponentInChildren<EnemyAnimatorController>();
        // Takes the first ObjectPool found anywhere in the scene.
        enemyPool = FindObjectOfType<ObjectPool>();

        sleepState = GetComponentInChildren<SleepState>();
        patrolingState = GetComponentInChildren<PatrolingState>();
        chaseState = GetComponentInChildren<ChaseState>();
        attackState = GetComponentInChildren<AttackState>();
        deathState = GetComponentInChildren<DeathState>();
        explosionAttackState = GetComponentInChildren<ExplosionAttackState>();
    }

    private void Start()
    {
        playerTransform = GameObject.FindGameObjectWithTag("Player").transform;

        currentState.EnterState();
        // Starting the timer here puts the first boss explosion explosionInterval seconds (7 by
        // default) after Start.
        lastExplosionTime = Time.time;
    }

    private void Update()
    {
        if (enemyType == EnemyType.Boss)
        {
            // If the timer is due during an attack, the check repeats each frame and the explosion
            // starts as soon as the attack state is left; the frame that switches skips
            // UpdateState.
            if(Time.time - lastExplosionTime >= explosionInterval && !isDead && currentState != attackState)
            {
                Debug.Log($"Time.time - lastExplosionTime: {Time.time} - {lastExplosionTime}");
                lastExplosionTime = Time.time;
                ChangeState(explosionAttackState);
            }
            else
            {
                currentState.UpdateState();
            }

        }
        else currentState.UpdateState();
    }

    /// <summary>
    /// Passing the current state exits it and enters it again.
    /// </summary>
    public void ChangeState(State newState)
    {
        currentState.ExitState();
        currentState = newState;
        currentState.EnterState();
    }
    public void SetRoom(Room room)
    {
        roomSpawnedIn = room;
    }
}
