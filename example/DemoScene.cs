using System.Linq;
using System.Reflection;
using MoreMountains.TopDownEngine;
using TMPro;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.InputSystem;
using UnityEngine.UI;

/// <summary>
/// The scene Unity would load, built in code from the game's classes; art is blank placeholders.
/// </summary>
public static class DemoScene
{
    /// <summary>
    /// Builds every object of the demo. Host finds the player by its tag and the nearest enemy by
    /// distance on every command, so both must exist once this returns.
    /// </summary>
    public static void Build()
    {
        // The tag is how Host finds the player. The Collider is what "enter" hands to
        // OnTriggerEnter, and Health is what "show" reads.
        GameObject player = new GameObject("Player") { tag = "Player" };
        player.AddComponent<Collider>();
        player.AddComponent<Health>();
        player.AddComponent<PlayerInput>();

        BuildAudio();

        // One popup prefab is shared by every enemy built below, the boss included.
        GameObject popup = Engine.Asset("DamagePopup");
        popup.AddComponent<TextMeshPro>();
        popup.AddComponent<DamagePopup>();
        BuildSpawning(popup);
        BuildBoss(popup);
    }

    static void BuildAudio()
    {
        GameObject audioObject = Engine.Asset("AudioObject");
        audioObject.AddComponent<AudioObject>();
        audioObject.AddComponent<AudioSource>();

        // The tests expect item volume first, then category, then this 0.8: reloading at 0.6 (its
        // own), dungeonMusic at 0.5 (music's) and jumping at 0.8.
        AudioController audioController = new GameObject("AudioController").AddComponent<AudioController>();
        audioController.audioObjectPrefab = audioObject;
        audioController.volume = 0.8f;
        // Seven items in all, two here and five below. The tests count one AudioObject per item.
        audioController.audioTypes.Add(new AudioTypes
        {
            typeName = "music", volume = 0.5f, useThisVolume = true, audioSources =
            {
                new AudioSources { itemName = "caveMusic", playOnAwake = true, loop = true, audioClips = { Clip("cave") } },
                new AudioSources { itemName = "dungeonMusic", loop = true, audioClips = { Clip("dungeon") } }
            }
        });
        // Walking plays step1, step2, step3 by their order numbers and then wraps. Only step2
        // carries its own volume (0.3). Dashing waits its 0.3 plus its clip's 0.2, so 0.5 s in
        // all.
        audioController.audioTypes.Add(new AudioTypes
        {
            typeName = "effects", audioSources =
            {
                new AudioSources { itemName = "shooting", randomOrder = true, audioClips = { Clip("shot1"), Clip("shot2"), Clip("shot3") } },
                new AudioSources { itemName = "jumping", audioClips = { Clip("jump") } },
                new AudioSources { itemName = "reloading", volume = 0.6f, useThisVolume = true, audioClips = { Clip("reload") } },
                new AudioSources { itemName = "walking", fixedOrder = true, audioClips = { Clip("step1", 1), Clip("step2", 2, 0.3f), Clip("step3", 3) } },
                new AudioSources { itemName = "dashing", delay = 0.3f, audioClips = { Clip("dash", delay: 0.2f) } }
            }
        });

        // Unity's inspector sets private serialized fields; here they are set by name.
        AudioDemo audioDemo = new GameObject("AudioDemo").AddComponent<AudioDemo>();
        // GetField gives null for a misspelled or public field name, and SetValue on that null
        // then throws a NullReferenceException.
        SetField(audioDemo, "audioController", audioController);
        SetField(audioDemo, "trigger", new GameObject("Door").AddComponent<DoorTrigger>());
    }

    static void BuildSpawning(GameObject popup)
    {
        // The six effect pools share one object, so each is reached through its field;
        // GetComponent<ObjectPool> would give only the first.
        PoolManager poolManager = new GameObject("PoolManager").AddComponent<PoolManager>();
        poolManager.bloodImpactPool = Pool(poolManager.gameObject, Engine.Asset("BloodImpact"));
        poolManager.bloodImpactZenlebexPool = Pool(poolManager.gameObject, Engine.Asset("BloodImpactZenlebex"));
        poolManager.enemyDeathExplosionPool = Pool(poolManager.gameObject, Engine.Asset("EnemyDeathExplosion"));
        poolManager.stoneImpactPool = Pool(poolManager.gameObject, Engine.Asset("StoneImpact"));
        poolManager.stoneImpactZenlebexPool = Pool(poolManager.gameObject, Engine.Asset("StoneImpactZenlebex"));
        poolManager.stoneDeathExplosionPool = Pool(poolManager.gameObject, Engine.Asset("StoneDeathExplosion"));

        new GameObject("PlayerInputManager").AddComponent<PlayerInputManager>();
        // The spawn system is inactive from the start and nothing here activates it.
        // InitializeSpawner is handed the object.
        GameObject spawnSystem = new GameObject("SpawnSystem");
        spawnSystem.SetActive(false);
        // EnemySpawner receives the pools in this order: SoulReaper at index 0, Golem at 1.
        spawnSystem.AddComponent<EnemySpawner>().pools = new[]
        {
            Pool(spawnSystem, Enemy("SoulReaper", EnemyStateMachine.EnemyType.SoulReaper, popup)),
            Pool(spawnSystem, Enemy("Golem", EnemyStateMachine.EnemyType.Golem, popup))
        };
        new GameObject("InitializeSpawner").AddComponent<InitializeSpawner>().spawnSystem = spawnSystem;

        Room("RoomA", 0, 3, new Vector3(20, 0, 0), new Vector3(20, 0, 6));
        Room("RoomB", 1.25f, 8, new Vector3(-20, 0, 0), new Vector3(-20, 0, 6), new Vector3(-26, 0, 3));
    }

    static void BuildBoss(GameObject popup)
    {
        GameObject boss = Enemy("Boss", EnemyStateMachine.EnemyType.Boss, popup);
        BossFX bossFX = boss.AddComponent<BossFX>();
        boss.GetComponent<EnemyStateMachine>().bossFX = bossFX;
        bossFX.audioSource = boss.AddComponent<AudioSource>();
        bossFX.particleImpactPosition = boss.transform;
        // Every public GameObject field of BossFX gets an asset named after the field, with a
        // BossParticle whose timeToDestroy is 1. Every AudioClip field gets a clip of that name.
        // Fields of other types, like the two set above, keep their values.
        foreach (FieldInfo field in typeof(BossFX).GetFields())
        {
            if (field.FieldType == typeof(GameObject))
            {
                GameObject effect = Engine.Asset(field.Name);
                effect.AddComponent<BossParticle>().timeToDestroy = 1;
                field.SetValue(bossFX, effect);
            }
            else if (field.FieldType == typeof(AudioClip))
            {
                field.SetValue(bossFX, new AudioClip { name = field.Name });
            }
        }

        // Inactive at first. BossEntryRoomCollider is given it together with the boss and the
        // spawn point at (0, 0, 40).
        GameObject bossUI = new GameObject("BossUI");
        bossUI.SetActive(false);
        bossUI.AddComponent<BossUI>().healthFill = bossUI.AddComponent<Image>();

        GameObject bossRoom = new GameObject("BossRoom");
        BossEntryRoomCollider entry = bossRoom.AddComponent<BossEntryRoomCollider>();
        entry.Boss = boss;
        entry.bossUI = bossUI;
        entry.BossSpawn = Point(bossRoom, "BossSpawn", new Vector3(0, 0, 40));
    }

    /// <summary>
    /// An enemy prefab: SoulReapers start patrolling, the others sleeping.
    /// </summary>
    static GameObject Enemy(string name, EnemyStateMachine.EnemyType type, GameObject popup)
    {
        GameObject enemy = Engine.Asset(name);
        enemy.AddComponent<NavMeshAgent>();
        enemy.AddComponent<Animator>();
        enemy.AddComponent<Health>();
        enemy.AddComponent<EnemyFX>();
        enemy.AddComponent<EnemyHealth>().damagePopupPrefab = popup;

        EnemyStateMachine stateMachine = enemy.AddComponent<EnemyStateMachine>();
        stateMachine.enemyType = type;
        stateMachine.chaseRange = 8;
        stateMachine.attackRange = 2;

        EnemyAnimatorController animatorController = enemy.AddComponent<EnemyAnimatorController>();
        animatorController.enemyStateMachine = stateMachine;
        animatorController.attackState = enemy.AddComponent<AttackState>();
        animatorController.deathState = enemy.AddComponent<DeathState>();
        animatorController.explosionAttackState = enemy.AddComponent<ExplosionAttackState>();
        enemy.AddComponent<ChaseState>();
        SleepState sleepState = enemy.AddComponent<SleepState>();
        PatrolingState patrolingState = enemy.AddComponent<PatrolingState>();
        stateMachine.currentState = type == EnemyStateMachine.EnemyType.SoulReaper ? patrolingState : sleepState;
        return enemy;
    }

    static ObjectPool Pool(GameObject owner, GameObject prefab)
    {
        ObjectPool pool = owner.AddComponent<ObjectPool>();
        pool.objectPrefab = prefab;
        return pool;
    }

    static void Room(string name, float enemyType, int enemySpawnAmount, params Vector3[] spawnPoints)
    {
        Room room = new GameObject(name).AddComponent<Room>();
        room.enemyType = enemyType;
        room.enemySpawnAmount = enemySpawnAmount;
        // Points become children of the room, named by room and index: RoomASpawn0 and
        // RoomASpawn1, and RoomBSpawn0 to RoomBSpawn2.
        room.spawnPoints = spawnPoints.Select((p, i) => Point(room.gameObject, name + "Spawn" + i, p)).ToArray();
    }

    static Transform Point(GameObject parent, string name, Vector3 position)
    {
        Transform point = new GameObject(name).transform;
        point.position = position;
        point.parent = parent.transform;
        return point;
    }

    /// <summary>
    /// With no volume the clip gets volume 1 and useThisVolume false, so it follows the item or
    /// category. Clip("step2", 2, 0.3f) sets its own 0.3.
    /// </summary>
    static AudioClips Clip(string name, int order = 0, float? volume = null, float delay = 0)
    {
        return new AudioClips { clip = new AudioClip { name = name }, clipName = name, order = order, volume = volume ?? 1, useThisVolume = volume != null, delay = delay };
    }

    static void SetField(object target, string field, object value)
    {
        target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(target, value);
    }
}
