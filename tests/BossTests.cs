/*
 * Checks the boss fight: walking into BossRoom spawns one Boss enemy and the BossUI, and the
 * player's distance decides which state the boss's EnemyStateMachine enters. Named animation
 * events fired through Run produce hits, sounds and spawned effects, and four hits end the fight
 * with the win screen. Most checks read currentState or search the printed text for the lines the
 * stubs print.
 */
using System.Linq;
using System.Threading;
using MoreMountains.TopDownEngine;
using UnityEngine;
using Xunit;

public class BossTests : SceneTest
{
    /// <summary>
    /// Single throws unless exactly one Boss-type enemy is live, so any check that uses it also
    /// proves that no second boss was spawned.
    /// </summary>
    static EnemyStateMachine Boss => FindAll<EnemyStateMachine>().Single(e => e.enemyType == EnemyStateMachine.EnemyType.Boss);

    [Fact]
    public void OnlyThePlayerEnteringSpawnsTheBossOnce()
    {
        // Sending OnTriggerEnter with a collider on an object named Crate shows that an entering
        // object other than the player spawns neither the boss nor its UI.
        GameObject.Find("BossRoom").SendMessage("OnTriggerEnter", new GameObject("Crate").AddComponent<Collider>());
        Run("wait 0");
        Assert.Empty(FindAll<EnemyStateMachine>());
        Assert.Null(GameObject.Find("BossUI"));

        // A second entry must not add a second boss, otherwise the lookup through Boss would
        // throw.
        Run("enter BossRoom", "enter BossRoom");
        Assert.Equal(new Vector3(0, 0, 40), Boss.transform.position);
        Assert.NotNull(GameObject.Find("BossUI"));
    }

    [Fact]
    public void BossAttacksRoarsAndExplodesOnItsTimeline()
    {
        // At z 39 the player stands one unit from the boss at z 40, which is close enough for
        // AttackState after 0.1 seconds.
        Run("enter BossRoom", "move 0 39", "wait 0.1");
        Assert.IsType<AttackState>(Boss.currentState);
        string printed = Run("event BossSmallAttackAnimation", "event BossBigAttackAnimation", "event PlayBossRoaringSound");
        Assert.Equal(60, GameObject.FindGameObjectWithTag("Player").GetComponent<Health>().CurrentHealth);
        Assert.Contains("plays leftHit once", printed);
        Assert.Contains("appears: spikeField(Clone)", printed);
        Assert.Contains("plays bigHit once", printed);
        Assert.Contains("appears: spikeWave(Clone)", printed);
        Assert.Contains("plays roaringSound once", printed);
        // The spikeField made by the small attack has disappeared within 1.1 seconds.
        Assert.Contains("disappears: spikeField(Clone)", Run("wait 1.1"));

        // Standing 20 units away for 7 seconds leads the boss into its explosion attack.
        Run("move 0 20", "wait 7");
        Assert.IsType<ExplosionAttackState>(Boss.currentState);
        printed = Run("event ExplosionAnimationEvent", "wait 3");
        Assert.Contains("appears: orbital_Beam(Clone)", printed);
        Assert.Contains("plays explosion_lightning once", printed);
        // Only the lightning explosion clip plays, never lightning_Big.
        Assert.DoesNotContain("lightning_Big", printed);
        // The spikeWave of the explosion appears between 3 and 3.5 seconds after its event.
        Assert.Contains("appears: spikeWave(Clone)", Run("wait 0.5"));
        Run("event EndExplosionAnimation");
        Assert.IsType<SleepState>(Boss.currentState);
    }

    [Fact]
    public void NoExplosionWhileAttackingOrDead()
    {
        // After 7.5 seconds in attack range the boss is still attacking, so the explosion does not
        // cut into an attack.
        Run("enter BossRoom", "move 0 39", "wait 7.5");
        Assert.IsType<AttackState>(Boss.currentState);
        // Marking the boss dead makes the same distance and wait lead to SleepState instead of the
        // explosion.
        Boss.isDead = true;
        Run("move 0 20", "wait 7.5");
        Assert.IsType<SleepState>(Boss.currentState);
    }

    [Fact]
    public void HitsSetTheBarAndTheLastLoadsTheWinScreenTwoSecondsLater()
    {
        Run("enter BossRoom", "move 0 39");
        // Each hit takes a quarter of the bar: 1 becomes 0.75, and four hits reach 0.
        Assert.Contains("health bar: BossUI fill 0.75", Run("hit"));
        Run("hit", "hit", "hit");
        Assert.Equal(0, BossUI.Instance.healthFill.fillAmount);
        // The two-second delay before the win screen is counted in wall-clock time rather than by
        // host waits, so the test sleeps for real: nothing is loaded after 1.5 seconds, and it
        // then polls Run for up to 5 seconds, keeping all the text printed.
        Thread.Sleep(1500);
        Assert.DoesNotContain("scene loaded", Run());
        string printed = "";
        SpinWait.SpinUntil(() => (printed += Run()).Contains("scene loaded"), 5000);
        Assert.Contains("scene loaded: WinScreen", printed);
    }
}
