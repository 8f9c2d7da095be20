// Stand-in for the Unity engine's audio, animation, camera and rendering components: plain
// replacements written for the game's scripts, not Unity's code. Nothing is heard or drawn.
using System.Collections.Generic;

namespace UnityEngine
{
    public class AudioClip : Object { }

    public class Material : Object { }

    public class AudioSource : Behaviour
    {
        public bool playOnAwake = true;

        /// <summary>Host: the clips played, in order.</summary>
        public readonly List<AudioClip> played = new List<AudioClip>();

        public void PlayOneShot(AudioClip clip) => played.Add(clip);
    }

    public struct AnimatorStateInfo
    {
        readonly string state;

        internal AnimatorStateInfo(string state) { this.state = state; }

        public bool IsName(string name) => state == name;
    }

    /// <summary>A played state other than the entry state lasts stateLength seconds, then the
    /// animator is back in the entry state.</summary>
    public class Animator : Behaviour
    {
        public string entryState = "Idle";
        public float stateLength = 0.25f;
        string state;
        float playedAt;

        public void Play(string stateName)
        {
            state = stateName;
            playedAt = Time.time;
        }

        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
        {
            if (state != entryState && Time.time - playedAt >= stateLength) state = entryState;
            return new AnimatorStateInfo(state ?? entryState);
        }
    }

    public class Camera : Behaviour
    {
        public float fieldOfView = 60f;
    }

    public class Renderer : Component
    {
        public Material sharedMaterial;
    }

    public class MeshRenderer : Renderer { }

    public class CharacterController : Component { }
}
