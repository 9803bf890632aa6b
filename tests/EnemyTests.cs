/*
 * Checks ordinary enemies: spawning into rooms once a player joins, the PoolManager and
 * EnemySpawner pools, the range-driven switches between patrol, chase, attack and sleep states,
 * and damage and death from hits. Player health is read from the Player-tagged object's Health,
 * and Spawned counts a room's enemies by type after checking where each one stands.
 */
using System.Linq;
using MoreMountains.TopDownEngine;
using UnityEngine;
using Xunit;

public class EnemyTests : SceneTest
{
    static float PlayerHealth => GameObject.FindGameObjectWithTag("Player").GetComponent<Health>().CurrentHealth;

    /// <summary>
    /// Fails unless every enemy spawned for the room stands on one of its spawn points, then
    /// returns the count of SoulReapers followed by the count of Golems.
    /// </summary>
    static int[] Spawned(Room room)
    {
        var enemies = FindAll<EnemyStateMachine>().Where(e => e.roomSpawnedIn == room).ToList();
        Assert.All(enemies, e => Assert.Contains(e.transform.position, room.spawnPoints.Select(p => p.position)));
        return new[] { EnemyStateMachine.EnemyType.SoulReaper, EnemyStateMachine.EnemyType.Golem }.Select(t => enemies.Count(e => e.enemyType == t)).ToArray();
    }

    [Fact]
    public void NothingSpawnsBeforeJoinThenEachRoomGetsItsShare()
    {
        // No enemy spawns before a player joins, even after time has passed.
        Run("wait 0.2");
        Assert.Empty(FindAll<EnemyStateMachine>());
        Run("join");
        // The room whose enemyType is 0 gets 3 SoulReapers and no Golem, and the one with 1.25
        // gets 2 SoulReapers and 6 Golems.
        Assert.Equal(new[] { 3, 0 }, Spawned(FindAll<Room>().Single(r => r.enemyType == 0)));
        Assert.Equal(new[] { 2, 6 }, Spawned(FindAll<Room>().Single(r => r.enemyType == 1.25f)));
    }

    [Fact]
    public void PoolsHandOutOnlyTheirOwnCopiesAndGrow()
    {
        PoolManager pools = PoolManager.Instance;
        GameObject blood = pools.bloodImpactPool.GetObject();
        // Handing a blood copy to the stone pool still deactivates it, but the stone pool never
        // hands it out again.
        pools.stoneImpactPool.ReturnObject(blood);
        Assert.False(blood.activeSelf);

        // Six requests give six distinct active StoneImpact copies, and the blood pool still hands
        // back its own copy.
        var stones = Enumerable.Range(0, 6).Select(_ => pools.stoneImpactPool.GetObject()).ToList();
        Assert.Equal(6, stones.Distinct().Count());
        Assert.All(stones, s => Assert.True(s.activeSelf && s.name == "StoneImpact(Clone)"));
        Assert.Same(blood, pools.bloodImpactPool.GetObject());
    }

    [Fact]
    public void EnemiesPatrolChaseAttackAndGoBackByRange()
    {
        Run("join", "wait 1");
        // The three enemies at x 20 stay between z 0.1 and 5.9 while patrolling.
        var patrolling = FindAll<EnemyStateMachine>().Where(e => e.transform.position.x == 20).ToList();
        Assert.Equal(3, patrolling.Count);
        Assert.All(patrolling, e => Assert.InRange(e.transform.position.z, 0.1f, 5.9f));
        // From (14, 3) the player is within chase range of all three.
        Run("move 14 3");
        Assert.All(patrolling, e => Assert.IsType<ChaseState>(e.currentState));

        EnemyStateMachine golem = FindAll<EnemyStateMachine>().First(e => e.transform.position.x == -26);
        Run("move -26 10");
        Assert.IsType<ChaseState>(golem.currentState);
        Assert.True(golem.GetComponent<Animator>().GetBool("isChasing"));
        // After 2 seconds of chasing the golem is close enough to attack, and its attack event
        // costs the player 10, from 100 to 90.
        Run("wait 2");
        Assert.IsType<AttackState>(golem.currentState);
        Run("event AttackAnimationEvent");
        Assert.Equal(90, PlayerHealth);

        // At z 14 the golem falls back to chasing, and DealDamage no longer reaches the player
        // from there, so health stays at 90.
        Run("move -26 14");
        Assert.IsType<ChaseState>(golem.currentState);
        golem.attackState.DealDamage(10);
        Assert.Equal(90, PlayerHealth);
        // Far away at (30, 30) every state gives way to sleep.
        Run("move 30 30", "wait 0.1");
        Assert.IsType<SleepState>(golem.currentState);
    }

    /// <summary>
    /// Each case puts the player beside one enemy type and names the impact and death effects that
    /// type spawns.
    /// </summary>
    [Theory]
    [InlineData("-26 3", "Golem", "StoneImpact", "StoneDeathExplosion")]
    [InlineData("20 0", "SoulReaper", "BloodImpact", "EnemyDeathExplosion")]
    public void HitsCost25AndTheFourthKillsAndReturnsTheEnemy(string place, string enemy, string impact, string explosion)
    {
        Run("join", "move " + place);
        string printed = Run("hit");
        Assert.Contains($"{enemy}(Clone) isHit = True", printed);
        Assert.Contains($"appears: {impact}(Clone)", printed);
        Assert.Contains($"appears: {impact}Zenlebex(Clone)", printed);
        // The popup shows a two-digit number from 20 to 29.
        Assert.Matches(@"popup: DamagePopup\(Clone\) shows 2\d\n", printed);

        printed = Run("hit", "hit", "hit");
        // Four hits of 25 take the enemy from 100 to 0 and into DeathState.
        EnemyStateMachine dead = FindAll<EnemyStateMachine>().Single(e => e.isDead);
        Assert.Equal(0, dead.GetComponent<EnemyHealth>().GetCurrentHealth());
        Assert.IsType<DeathState>(dead.currentState);
        Assert.Contains($"{enemy}(Clone) isDead = True", printed);
        Assert.Contains($"appears: {explosion}(Clone)", printed);
        // After 1.1 seconds the popup disappears with its height between 2.9 and 3.1 or so,
        // matched on the second coordinate of the printed position.
        Assert.Matches(@"disappears: DamagePopup\(Clone\) at \(\S+ (2\.9|3\.[01])", Run("wait 1.1"));

        dead.gameObject.SendMessage("ReturnOnDeathEvent");
        Assert.False(dead.gameObject.activeSelf);

        // The returned enemy is the first object its spawner pool hands out again.
        Assert.Same(dead.gameObject, Find<EnemySpawner>().pools.Single(p => p.objectPrefab.name == enemy).GetObject());
        Run("hit");
        // Reuse restores full health, so one more hit leaves 75 rather than continuing from 0.
        Assert.Equal(75, dead.GetComponent<EnemyHealth>().GetCurrentHealth());
    }
}
