// Stand-in for Unity's engine (not Unity itself): the built-in components and values the scripts use.
using System.Collections.Generic;

namespace UnityEngine
{
    public struct Color
    {
        public float r;
        public float g;
        public float b;
        public float a;

        public Color(float r, float g, float b, float a)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }
    }

    public class Material
    {
        public Color color = new Color(1, 1, 1, 1);
    }

    public class Renderer : Component
    {
        public bool enabled = true;
    }

    public class MeshRenderer : Renderer
    {
        public readonly Material material = new Material();
    }

    public class Collider : Component
    {
        public bool enabled = true;
    }

    // Mass 1: a force adds force × deltaTime to the velocity; the frame moves the body by velocity × deltaTime.
    public class Rigidbody : Component
    {
        /// <summary>
        /// Unlike a default Unity Rigidbody, no gravity acts here; only AddForce or setting it
        /// changes velocity.
        /// </summary>
        public Vector3 velocity;

        public void AddForce(Vector3 force)
        {
            velocity = velocity + force * Time.deltaTime;
        }
    }

    public struct RaycastHit
    {
    }

    public class AudioClip : Object
    {
    }

    public class AudioSource : Component
    {
        // Each clip played, for a host to read.
        public readonly List<AudioClip> played = new List<AudioClip>();

        public void PlayOneShot(AudioClip clip)
        {
            played.Add(clip);
        }
    }

    public class Animator : Component
    {
        readonly HashSet<string> triggers = new HashSet<string>();

        public void SetTrigger(string name)
        {
            triggers.Add(name);
        }

        public void ResetTrigger(string name)
        {
            triggers.Remove(name);
        }

        // Whether the trigger is set.
        public bool GetBool(string name)
        {
            return triggers.Contains(name);
        }
    }
}
