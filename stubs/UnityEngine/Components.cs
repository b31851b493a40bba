// Stand-in for the Unity engine's built-in components (Animation, AudioSource, ParticleSystem,
// Rigidbody, Collider, Renderer) and assets (Material, Texture, TextAsset). Nothing is rendered,
// heard or simulated: clips and sounds only run for their length in game time, and bodies move only
// when a script or the host moves them.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Animation : Behaviour
    {
        /// <summary>Clip lengths in seconds, set by the scene; a negative length loops.</summary>
        public Dictionary<string, float> clips = new Dictionary<string, float>();
        string m_strCurrent;
        float m_fStartTime;

        public bool Play(string animation)
        {
            if (!clips.ContainsKey(animation)) return false;
            m_strCurrent = animation;
            m_fStartTime = Time.time;
            return true;
        }

        public bool Play()
        {
            foreach (var name in clips.Keys) return Play(name);
            return false;
        }

        public void CrossFade(string animation) { Play(animation); }
        public void Stop() { m_strCurrent = null; }

        public bool IsPlaying(string name)
        {
            if (m_strCurrent != name) return false;
            float length = clips[name];
            return length < 0 || Time.time - m_fStartTime < length;
        }

        public bool isPlaying { get { return m_strCurrent != null && IsPlaying(m_strCurrent); } }
    }

    public class AudioSource : Behaviour
    {
        /// <summary>Length of the clip in seconds.</summary>
        public float length = 1f;
        public float volume = 1f;
        float m_fStopTime = -1f;

        public bool isPlaying { get { return Time.time < m_fStopTime; } }
        public void Play() { m_fStopTime = Time.time + length; }
        public void Stop() { m_fStopTime = -1f; }
    }

    public class ParticleSystem : Component
    {
        public float duration = 1f;
        float m_fStopTime = -1f;

        public bool isPlaying { get { return Time.time < m_fStopTime; } }
        public void Play() { m_fStopTime = Time.time + duration; }
    }

    public enum ForceMode { Force, Acceleration, Impulse, VelocityChange }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public bool isKinematic;
        public bool useGravity = true;

        public Vector3 position { get { return transform.position; } set { transform.position = value; } }

        public void AddForce(Vector3 force, ForceMode mode)
        {
            velocity = velocity + (mode == ForceMode.Force || mode == ForceMode.Acceleration ? force * Time.deltaTime : force);
        }
    }

    public class Collider : Component
    {
        public bool enabled = true;
    }

    public class Collision
    {
        internal Collision(GameObject other) { gameObject = other; }
        public GameObject gameObject;
        public Rigidbody rigidbody { get { return gameObject.rigidbody; } }
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        public Material material = new Material();
        public Material[] materials = { new Material() };
    }

    public class Material : Object
    {
        public Texture mainTexture;
        public void SetTexture(string propertyName, Texture texture) { mainTexture = texture; }
    }

    public class Texture : Object { }

    public class Texture2D : Texture { }

    public class TextAsset : Object
    {
        public string text;
    }
}
