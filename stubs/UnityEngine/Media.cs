// Stand-in for Unity: renderers, sprites, materials, textures, the Animator, audio sources and the audio mixer.
// Not the real engine: nothing is drawn or heard; each keeps what the game set so it can be read back.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Keeps the state the game sets on renderers, materials, textures, the Animator, audio sources
    /// and the mixer, so it can be read back; nothing is drawn or played, and Cloned gives each
    /// copy its own material and parameter table.
    /// </summary>
    public class Renderer : Component
    {
        public bool enabled = true;
        public int sortingOrder, sortingLayerID;
        public string sortingLayerName = "Default";
        Material mat;

        public Material material
        {
            get => mat ?? (mat = new Material(name));
            set => mat = value;
        }

        /// <summary>
        /// Always zero-sized at the object's position, unlike Unity, which gives the area the
        /// renderer covers.
        /// </summary>
        public Bounds bounds => new Bounds(transform.position, Vector3.zero);

        internal override void Cloned()
        {
            if (mat != null) mat = new Material(mat);
        }
    }

    public enum SpriteMaskInteraction { None, VisibleInsideMask, VisibleOutsideMask }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
        public Color color = Color.white;
        public bool flipX;
        public SpriteMaskInteraction maskInteraction;
    }

    public class SpriteMask : Renderer
    {
        public Sprite sprite;
    }

    public class Sprite : Object
    {
        /// <summary>A blank sprite named after what it stands for (the host makes the UI's letters so).</summary>
        public static Sprite Blank(string name) => new Sprite { name = name };
    }

    public class Texture : Object
    {
        public int width, height;
    }

    public class Texture2D : Texture
    {
        Color32[] pixels;

        public Texture2D(int width, int height)
        {
            this.width = width;
            this.height = height;
            pixels = new Color32[width * height];
        }

        public Color32[] GetPixels32(int miplevel) => (Color32[])pixels.Clone();

        public void SetPixels32(Color32[] colors, int miplevel) => pixels = (Color32[])colors.Clone();

        public void Apply() { }
    }

    public class Material : Object
    {
        readonly Dictionary<string, Color> colors = new Dictionary<string, Color>();

        Material() { }

        public Material(string name) => this.name = name;

        public Material(Material source)
        {
            name = source.name;
            colors = new Dictionary<string, Color>(source.colors);
        }

        public Color color { get => GetColor("_Color"); set => SetColor("_Color", value); }

        public void SetColor(string property, Color value) => colors[property] = value;

        public Color GetColor(string property) => colors.TryGetValue(property, out Color c) ? c : Color.white;
    }

    public class RuntimeAnimatorController : Object { }

    public class Animator : Behaviour
    {
        Dictionary<string, object> parameters = new Dictionary<string, object>();
        public float speed = 1f;
        public RuntimeAnimatorController runtimeAnimatorController;

        /// <summary>The state last asked for with Play.</summary>
        public string State { get; private set; } = "";

        public void Play(string stateName) => State = stateName;

        public void Play(string stateName, int layer) => State = stateName;

        public void Play(string stateName, int layer, float normalizedTime) => State = stateName;

        public void SetBool(string name, bool value) => parameters[name] = value;

        public bool GetBool(string name) => parameters.TryGetValue(name, out object v) && v is bool b && b;

        /// <summary>
        /// A trigger stays true until ResetTrigger, since no transitions consume it here, unlike
        /// Unity.
        /// </summary>
        public void SetTrigger(string name) => parameters[name] = true;

        public void ResetTrigger(string name) => parameters[name] = false;

        public void SetInteger(string name, int value) => parameters[name] = value;

        public int GetInteger(string name) => parameters.TryGetValue(name, out object v) && v is int i ? i : 0;

        public void SetFloat(string name, float value) => parameters[name] = value;

        public float GetFloat(string name) => parameters.TryGetValue(name, out object v) && v is float f ? f : 0f;

        internal override void Cloned() => parameters = new Dictionary<string, object>(parameters);
    }

    public class AudioClip : Object
    {
        /// <summary>
        /// Always 0 in this stub, unlike Unity, which gives the clip's length; so isPlaying is true
        /// only for a looping source.
        /// </summary>
        public float length => 0f;
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1f, time;
        public bool loop;
        bool playing;
        float started;

        public bool isPlaying => playing && (loop || clip != null && Time.unscaledTime < started + clip.length);

        public void Play()
        {
            playing = true;
            started = Time.unscaledTime;
        }

        public void Stop() => playing = false;

        public void Pause() => playing = false;

    }
}

namespace UnityEngine.Audio
{
    public class AudioMixer : Object
    {
        readonly Dictionary<string, float> values = new Dictionary<string, float>();

        public bool SetFloat(string name, float value)
        {
            values[name] = value;
            return true;
        }

        public bool GetFloat(string name, out float value) => values.TryGetValue(name, out value);
    }
}
