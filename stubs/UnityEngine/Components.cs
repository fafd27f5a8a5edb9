// Stand-in for the Unity engine: renderers, colliders, camera, light, sound, animation and particles.
// They make nothing visible or audible; they keep the state that the scripts read and set.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Texture : Object { }

    public class TextAsset : Object
    {
        public string text;
    }

    public class Material
    {
        Dictionary<string, Color> colors = new Dictionary<string, Color>();
        public Vector2 mainTextureOffset;
        public Color color { get { return GetColor("_Color"); } set { SetColor("_Color", value); } }
        public void SetColor(string name, Color value) { colors[name] = value; }
        public Color GetColor(string name) { Color c; return colors.TryGetValue(name, out c) ? c : Color.white; }
        internal Material Copy() { Material m = (Material)MemberwiseClone(); m.colors = new Dictionary<string, Color>(colors); return m; }
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        Material ownMaterial;
        public Material material { get { return ownMaterial ?? (ownMaterial = new Material()); } set { ownMaterial = value; } }
        internal override void CopyFrom(Component source)
        {
            enabled = ((Renderer)source).enabled;
            material = ((Renderer)source).material.Copy();
        }
    }

    /// <summary>A box centred at the transform, its size the transform's lossy scale.</summary>
    public class Collider : Component
    {
        /// <summary>
        /// This box uses only the transform's position and lossy scale, whereas Unity's bounds
        /// follow the collider's own shape, center and size.
        /// </summary>
        public Bounds bounds { get { return new Bounds(transform.position, transform.lossyScale); } }
    }

    public class Camera : Behaviour
    {
        public float fieldOfView = 60f;

        /// <summary>
        /// Finds the object named "Main Camera"; Unity instead takes the first enabled camera
        /// tagged MainCamera, whatever its name.
        /// </summary>
        public static Camera main
        {
            get { GameObject o = GameObject.Find("Main Camera"); return o == null ? null : o.camera; }
        }

        /// <summary>Perspective projection onto the screen: x right, y up from the bottom, z the depth.</summary>
        public Vector3 WorldToScreenPoint(Vector3 world)
        {
            Vector3 p = Quaternion.Inverse(transform.rotation) * (world - transform.position);
            float h = Screen.height / 2f;
            float f = h / (float)Math.Tan(fieldOfView * Mathf.Deg2Rad / 2f);
            float z = p.z == 0f ? 1e-5f : p.z;
            return new Vector3(Screen.width / 2f + p.x / z * f, h + p.y / z * f, p.z);
        }
    }

    public class Light : Behaviour
    {
        public Color color = Color.white;
    }

    public class Rigidbody : Component
    {
        public Vector3 angularVelocity;
    }

    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1f;
        public bool isPlaying;
        /// <summary>The clips played as one-shots, newest last.</summary>
        public List<AudioClip> oneShots = new List<AudioClip>();
        /// <summary>
        /// isPlaying stays true until Pause or Stop; in Unity it turns false on its own when the
        /// clip ends.
        /// </summary>
        public void Play() { isPlaying = true; }
        public void Pause() { isPlaying = false; }
        public void Stop() { isPlaying = false; }
        public void PlayOneShot(AudioClip clip) { oneShots.Add(clip); }
        internal override void CopyFrom(Component source)
        {
            base.CopyFrom(source);
            oneShots = new List<AudioClip>();
        }
    }

    public static class AudioListener
    {
        public static float volume = 1f;
    }

    public class AnimationState
    {
        public float speed = 1f;
        public float time;
        public float length = 1f;
    }

    public class Animation : Behaviour
    {
        Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
        /// <summary>The clip played last.</summary>
        public string playing;
        public AnimationState this[string name]
        {
            // An unknown name gets a fresh state here, where Unity returns null.
            get { AnimationState s; if (!states.TryGetValue(name, out s)) states[name] = s = new AnimationState(); return s; }
        }
        public bool Play() { playing = playing ?? "default"; return true; }
        /// <summary>
        /// Always returns true, even for a name with no clip, where Unity returns false.
        /// </summary>
        public bool Play(string name) { playing = name; this[name].time = 0f; return true; }
        internal override void CopyFrom(Component source)
        {
            Animation a = (Animation)source;
            enabled = a.enabled;
            playing = a.playing;
            foreach (KeyValuePair<string, AnimationState> p in a.states)
                states[p.Key] = new AnimationState { speed = p.Value.speed, time = p.Value.time, length = p.Value.length };
        }
    }

    public class ParticleEmitter : Component
    {
        public bool emit;
    }

    public static class Handheld
    {
        public static int vibrations;
        public static void Vibrate() { vibrations++; }
    }

    public static class RenderSettings
    {
        public static Color ambientLight;
    }

    public static class Debug
    {
        public static void Log(object message) { Console.Error.WriteLine(message); }
        public static void LogError(object message) { Console.Error.WriteLine("error: " + message); }
    }

    public static class Gizmos
    {
        public static Color color;
        /// <summary>
        /// Draws nothing, unlike Unity, which draws the icon in the Scene view.
        /// </summary>
        public static void DrawIcon(Vector3 center, string name, bool allowScaling) { }
    }

    /// <summary>Objects the host registers by path, and text files under Resources/ beside the game.</summary>
    public static class Resources
    {
        public static Dictionary<string, Func<Object>> Assets = new Dictionary<string, Func<Object>>();
        static Dictionary<string, Object> loaded = new Dictionary<string, Object>();

        public static Object Load(string path)
        {
            Object o;
            if (loaded.TryGetValue(path, out o)) return o;
            Func<Object> make;
            if (Assets.TryGetValue(path, out make)) o = make();
            else
            {
                string file = System.IO.Path.Combine(AppContext.BaseDirectory, "Resources", path + ".txt");
                if (!System.IO.File.Exists(file)) return null;
                o = new TextAsset { name = path, text = System.IO.File.ReadAllText(file) };
            }
            return loaded[path] = o;
        }
    }
}
