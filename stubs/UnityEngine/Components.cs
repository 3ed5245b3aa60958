// Stand-in for UnityEngine's Camera, Animator, Rigidbody, ParticleSystem, MeshRenderer, AudioSource,
// assets (Material, Font, AudioClip), Collision, SerializeField and Debug (Unity can't be had here).
// No rendering, sound or physics: each records what was asked of it.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        // The first enabled Camera on an active object tagged "MainCamera".
        public static Camera main
        {
            get
            {
                foreach (var g in Host.scene)
                {
                    if (g.tag != "MainCamera" || !g.activeInHierarchy) continue;
                    var c = g.GetComponent<Camera>();
                    if (c != null && c.enabled) return c;
                }
                return null;
            }
        }
    }

    public struct AnimatorStateInfo
    {
        internal string state;
        public bool IsName(string name) => state == name;
    }

    // No animation assets: a trigger becomes layer 1's state until the end of the first frame that
    // starts after it, and fires the animation events the host attached to it.
    public class Animator : Behaviour
    {
        const string Empty = "Empty State";
        List<string> trueBools = new List<string>();
        List<(string trigger, string method, string parameter)> events = new List<(string, string, string)>();
        string state = Empty;
        int until;

        public void SetBool(string name, bool value)
        {
            trueBools.Remove(name);
            if (value) trueBools.Add(name);
        }

        public bool GetBool(string name) => trueBools.Contains(name);

        public void AddEvent(string trigger, string method, string parameter) => events.Add((trigger, method, parameter));

        public void SetTrigger(string name)
        {
            state = name;
            until = Time.frameCount + (Host.inFrame ? 1 : 0);
            // Animation events fire at once inside SetTrigger through SendMessage, unlike Unity,
            // where they fire when the playing clip reaches them.
            foreach (var e in events.ToArray())
                if (e.trigger == name) gameObject.SendMessage(e.method, e.parameter);
        }

        /// <summary>
        /// Any layer but 1, the base layer 0 too, always reports Empty State in this stub, unlike
        /// Unity, where each layer has its own current state.
        /// </summary>
        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layer) =>
            new AnimatorStateInfo { state = layer == 1 ? state : Empty };

        internal void EndFrame()
        {
            if (Time.frameCount >= until) state = Empty;
        }
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
    }

    public class ParticleSystem : Component
    {
        public int playCount;
        public void Play() => playCount++;
    }

    public class Material : Object
    {
        public Material() { }
        public Material(string name) { this.name = name; }
    }

    public class Font : Object { }

    public class AudioClip : Object
    {
        public AudioClip() { }
        public AudioClip(string name) { this.name = name; }
    }

    public class MeshRenderer : Component
    {
        [SerializeField] Material[] m_materials = new Material[0];

        public Material[] materials
        {
            // Copies the array but hands out the same Material objects, unlike Unity, whose
            // materials getter gives instanced copies of the materials.
            get => (Material[])m_materials.Clone();
            set => m_materials = value == null ? new Material[0] : (Material[])value.Clone();
        }

        public Material material
        {
            get => m_materials.Length > 0 ? m_materials[0] : null;
            set
            {
                var m = m_materials.Length > 0 ? (Material[])m_materials.Clone() : new Material[1];
                m[0] = value;
                m_materials = m;
            }
        }
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public List<AudioClip> played = new List<AudioClip>();
        public void Play() => played.Add(clip);
        public void PlayOneShot(AudioClip clip) => played.Add(clip);
    }

    public class Collision
    {
        public Collision(GameObject other) { gameObject = other; }
        public GameObject gameObject { get; }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeFieldAttribute : Attribute { }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }
}
