// Stand-ins for UnityEngine's AudioClip, AudioSource and Animator: they print what a player would hear
// or see, and keep the state the scripts read.
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// A named blank placeholder for a sound.
    /// </summary>
    public class AudioClip : Object
    {
    }

    public class AudioSource : Component
    {
        public AudioClip clip;
        public float volume = 1;
        public bool loop;
        public bool playOnAwake;

        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = true;
            Engine.Print($"sound: {gameObject.name} plays {clip?.name} at volume {volume}");
        }

        public void Pause()
        {
            if (isPlaying)
            {
                Engine.Print($"sound: {gameObject.name} pauses {clip?.name}");
            }
            isPlaying = false;
        }

        public void PlayOneShot(AudioClip sound)
        {
            Engine.Print($"sound: {gameObject.name} plays {sound?.name} once at volume {volume}");
        }
    }

    public class Animator : Component
    {
        Dictionary<string, bool> flags = new Dictionary<string, bool>();

        /// <summary>
        /// A copy gets flags of its own instead of sharing the prefab's.
        /// </summary>
        void Awake()
        {
            flags = new Dictionary<string, bool>();
        }

        public bool GetBool(string name)
        {
            return flags.TryGetValue(name, out bool value) && value;
        }

        public void SetBool(string name, bool value)
        {
            if (GetBool(name) != value)
            {
                Engine.Print($"animation: {gameObject.name} {name} = {value}");
            }
            flags[name] = value;
        }
    }
}
