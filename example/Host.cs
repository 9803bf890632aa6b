using System;
using System.Globalization;
using System.Linq;
using System.Threading;
using MoreMountains.TopDownEngine;
using UnityEngine;
using UnityEngine.InputSystem;
using Object = UnityEngine.Object;

/// <summary>
/// Plays the engine's part for the demo scene: each typed command, then one frame.
/// </summary>
public static class Host
{
    /// <summary>
    /// Frames take real time (20 ms each); tests turn it off.
    /// </summary>
    public static bool realTime = true;

    static void Main()
    {
        // Invariant culture, so "move 1.5 2" parses with a dot and numbers print with dots on any
        // machine.
        CultureInfo.DefaultThreadCurrentCulture = CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        Console.WriteLine("commands: join, move X Z, press KEY, release KEY, enter NAME, hit, event METHOD, wait SECONDS, show");
        Load();
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            Run(line);
        }
    }

    /// <summary>
    /// Loads the scene and runs its first frame.
    /// </summary>
    public static void Load()
    {
        Engine.Load(DemoScene.Build);
        Frame();
    }

    public static void Run(string line)
    {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        // Looked up on every command; without a tagged player most commands throw.
        GameObject player = GameObject.FindGameObjectWithTag("Player");
        // "hit" and "event" act on the enemy nearest the player, or find null when there is none.
        EnemyStateMachine enemy = Object.FindObjectsOfType<EnemyStateMachine>().OrderBy(e => Vector3.Distance(e.transform.position, player.transform.position)).FirstOrDefault();
        // A command whose guard fails, e.g. "move 1" or "press Q", falls to default and runs no
        // frame.
        switch (words.FirstOrDefault())
        {
            case "join":
                Object.FindObjectOfType<PlayerInputManager>().JoinPlayer(player.GetComponent<PlayerInput>());
                break;
            case "move" when words.Length == 3 && float.TryParse(words[1], out float x) && float.TryParse(words[2], out float z):
                player.transform.position = new Vector3(x, 0, z);
                break;
            case "press" when words.Length == 2 && Enum.TryParse(words[1], out KeyCode key):
                Input.Press(key);
                break;
            case "release" when words.Length == 2 && Enum.TryParse(words[1], out KeyCode key):
                Input.Release(key);
                break;
            case "enter" when words.Length == 2 && GameObject.Find(words[1]) is GameObject trigger:
                trigger.SendMessage("OnTriggerEnter", player.GetComponent<Collider>());
                break;
            case "hit" when enemy != null:
                enemy.GetComponent<Health>().Damage(25);
                break;
            case "event" when words.Length == 2 && enemy != null:
                enemy.gameObject.SendMessage(words[1]);
                break;
            // These return before the closing frame, so a failed hit does not advance time.
            case "hit" when enemy == null:
            case "event" when enemy == null:
                Console.WriteLine("no enemy is active");
                return;
            case "wait" when words.Length == 2 && float.TryParse(words[1], out float seconds):
                // Counts 0.02 s per frame, and the closing frame below makes the last one: "wait
                // 0.44" runs 22 frames, "wait 0" runs just one.
                for (int i = 1; i < MathF.Round(seconds / 0.02f); i++)
                {
                    Frame();
                }
                break;
            case "show":
                foreach (EnemyStateMachine shown in Object.FindObjectsOfType<EnemyStateMachine>())
                {
                    Console.WriteLine($"{shown.gameObject.name} at {shown.transform.position}: {shown.currentState.GetType().Name}, health {shown.GetComponent<EnemyHealth>().GetCurrentHealth()}");
                }
                Console.WriteLine($"Player at {player.transform.position}, health {player.GetComponent<Health>().CurrentHealth}");
                Console.WriteLine(BossUI.Instance == null ? "boss bar hidden" : $"boss bar fill {BossUI.Instance.healthFill.fillAmount}");
                break;
            default:
                Console.WriteLine("not a command: " + line);
                return;
        }
        Frame();
    }

    static void Frame()
    {
        // Sleeps 20 ms, one frame's share of the 0.02 s that "wait" counts.
        if (realTime)
        {
            Thread.Sleep(20);
        }
        Engine.Frame();
    }
}
