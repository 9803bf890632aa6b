/*
 * Tracks an enemy's health and reacts to hits reported by the TopDownEngine Health component. Each
 * hit subtracts a fixed 25, plays the hit animation, shows feedback for the enemy type (boss bar
 * or particles) and a damage popup. At zero or below, it switches the state machine to its death
 * state.
 */
using MoreMountains.TopDownEngine;
using UnityEngine;

public class EnemyHealth : MonoBehaviour
{
    private EnemyStateMachine enemyStateMachine;
    private EnemyFX enemyFX;

    [SerializeField] private float maxHealth = 100f;
    [SerializeField] private float currentHealth = 100f;

    public GameObject damagePopupPrefab;

    private Health MM_health;

    private void Awake()
    {
        enemyStateMachine = GetComponent<EnemyStateMachine>();
        enemyFX = GetComponent<EnemyFX>();
        MM_health = GetComponent<Health>();
    }

    /// <summary>
    /// A pooled enemy handed out again starts at full health.
    /// </summary>
    private void OnEnable()
    {
        currentHealth = maxHealth;
    }

    private void Start()
    {
        // Subscribed in Start rather than on enable, so a re-enabled pooled enemy does not add a
        // second handler. The hit's own amount is ignored, so 100 health takes four hits.
        MM_health.OnHit += () => { TakeDamage(25); };
    }

    private void TakeDamage(float damage)
    {
        currentHealth -= damage;

        enemyStateMachine.enemyAnimatorController.SetHitAnimation();

        if(enemyStateMachine.enemyType == EnemyStateMachine.EnemyType.Boss)
        {
            BossUI.Instance.UpdateBossHealthBar(currentHealth, maxHealth);
        }
        else if(enemyStateMachine.enemyType == EnemyStateMachine.EnemyType.SoulReaper)
        {
            enemyFX.PlayBloodImpactParticle();
            enemyFX.PlayBloodImpactZenlebexParticle();
        }
        else if(enemyStateMachine.enemyType == EnemyStateMachine.EnemyType.Golem)
        {
            enemyFX.PlayStoneImpactParticle();
            enemyFX.PlayStoneImpactZenlebexParticle();
        }

        ShowDamagePopup((int)damage);

        // Death is checked after the feedback, so the killing hit still shows its popup and
        // particles.
        if (currentHealth <= 0)
        {
            HandleDeath();
        }
    }

    public float GetCurrentHealth()
    {
        return currentHealth;
    }

    public void HandleDeath()
    {
        enemyStateMachine.ChangeState(enemyStateMachine.deathState);
    }

    private void ShowDamagePopup(int damage)
    {
        var damagePopupInstance = Instantiate(damagePopupPrefab, transform.position, Quaternion.identity);
        DamagePopup popupScript = damagePopupInstance.GetComponent<DamagePopup>();
        popupScript.Initialize(damage, transform);
    }
}
