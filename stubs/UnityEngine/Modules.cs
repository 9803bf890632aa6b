// Stand-ins for Unity's modules: UnityEngine.UI.Image, UnityEngine.SceneManagement.SceneManager,
// UnityEngine.AI.NavMeshAgent (straight toward its destination, no nav mesh) and the Input System's
// PlayerInputManager.
using System;

namespace UnityEngine.UI
{
    public class Image : Component
    {
        float fill = 1;

        public float fillAmount
        {
            get => fill;
            set
            {
                fill = Math.Clamp(value, 0, 1);
                Engine.Print($"health bar: {gameObject.name} fill {fill}");
            }
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static void LoadScene(string sceneName)
        {
            // In this stub LoadScene only prints the scene name and nothing is unloaded, unlike
            // Unity, which replaces the loaded scene.
            Engine.Print("scene loaded: " + sceneName);
        }
    }
}

namespace UnityEngine.AI
{
    public class NavMeshAgent : Component
    {
        Vector3 destination;
        bool hasDestination;

        public float speed = 3.5f;
        public bool isStopped;

        public bool SetDestination(Vector3 target)
        {
            destination = target;
            hasDestination = true;
            return true;
        }

        void Update()
        {
            if (isStopped || !hasDestination)
            {
                return;
            }
            float distance = Vector3.Distance(destination, transform.position);
            float step = speed * Time.deltaTime;
            transform.position = distance <= step ? destination : transform.position + (destination - transform.position) * (step / distance);
        }
    }
}

namespace UnityEngine.InputSystem
{
    public class PlayerInput : MonoBehaviour
    {
    }

    public class PlayerInputManager : MonoBehaviour
    {
        public event Action<PlayerInput> onPlayerJoined;

        /// <summary>
        /// The host's call when a player joins.
        /// </summary>
        public void JoinPlayer(PlayerInput player)
        {
            onPlayerJoined?.Invoke(player);
        }
    }
}
