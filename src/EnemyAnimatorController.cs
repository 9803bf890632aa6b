/*
 * Links the enemy's Animator to its state objects in both directions. States call the Set methods
 * to flip Animator bools, while animation events call back into the states to deal damage,
 * explode, return the enemy after death or trigger BossFX through the state machine. The Animator
 * is read in Awake from the same GameObject, so the setters depend on Awake having run.
 */
using UnityEngine;

public class EnemyAnimatorController : MonoBehaviour
{
    private Animator animator;
    
    public DeathState deathState;
    public AttackState attackState;
    public ExplosionAttackState explosionAttackState;
    public EnemyStateMachine enemyStateMachine;

    private void Awake()
    {
        animator = GetComponent<Animator>();
    }

    public void SetIdleAnimation()
    {
        // Each locomotion setter turns one of isIdle, isChasing and isAttacking on and the other
        // two off.
        animator.SetBool("isIdle", true);
        animator.SetBool("isChasing", false);
        animator.SetBool("isAttacking", false);
    }

    public void SetChaseAnimation()
    {
        animator.SetBool("isIdle", false);
        animator.SetBool("isChasing", true);
        animator.SetBool("isAttacking", false);
    }

    public void SetAttackAnimation()
    {
        animator.SetBool("isIdle", false);
        animator.SetBool("isChasing", false);
        animator.SetBool("isAttacking", true);
    }
    
    public void SetExplosionAttackAnimation()
    {
        // isExploding is set apart from the locomotion bools and is cleared only in
        // EndExplosionAnimation.
        animator.SetBool("isExploding", true);
    }

    public void ExplosionAnimationEvent()
    {
        explosionAttackState.Explode();
    }

    public void SetHitAnimation()
    {
        // isHit stays true until EndIsHitAnimationEvent or SetDeathAnimation clears it.
        animator.SetBool("isHit", true);
    }

    public void SetDeathAnimation()
    {
        animator.SetBool("isDead", true);
        animator.SetBool("isHit", false);
        animator.SetBool("isChasing", false);
        animator.SetBool("isIdle", false);
    }
    
    public void EndExplosionAnimation()
    {
        // The state machine moves to sleepState before isExploding is cleared.
        enemyStateMachine.ChangeState(enemyStateMachine.sleepState);
        animator.SetBool("isExploding", false);
    }

    public void EndIsHitAnimationEvent()
    {
        animator.SetBool("isHit", false);      
    }
    
    public void BossSmallAttackAnimation()
    {
        // Small boss hits deal 10 damage, like AttackAnimationEvent; big ones deal 30. Both reach
        // BossFX through enemyStateMachine, which must have bossFX set.
        attackState.DealDamage(10);
        enemyStateMachine.bossFX.PlayBossAttackSmallFX();
    }
    
    public void BossBigAttackAnimation()
    {
        attackState.DealDamage(30);
        enemyStateMachine.bossFX.PlayBossAttackBigFX();
    }
    
    public void AttackAnimationEvent()
    {
        attackState.DealDamage(10);
    }
    
    public void ReturnOnDeathEvent()
    {
        // Returning the enemy is left entirely to deathState.
        deathState.ReturnEnemy();
    }

    public void PlayBossRoaringSound()
    {
        enemyStateMachine.bossFX.PlayBossRoaring();
    }
}
