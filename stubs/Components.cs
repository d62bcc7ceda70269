// Stand-in for the Unity engine's built-in components and assets (camera, physics bodies and
// boxes, animator, curves, audio, textures, materials, immediate GUI, WWW): the members the game
// calls. Nothing is rendered or heard; audio sources play for their clip's length.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public float fieldOfView = 60;
    }

    public class Rigidbody : Component
    {
        public float mass = 1;
    }

    public class Collider : Component
    {
        public bool enabled = true;
        public bool isTrigger;
    }

    public class BoxCollider : Collider
    {
        public Vector3 center;
        public Vector3 size = new Vector3(1, 1, 1);
    }

    public class Collision
    {
        public Collision(Collider other) { collider = other; }
        public Collider collider { get; }
        public GameObject gameObject => collider.gameObject;
    }

    public class Animator : Behaviour
    {
        private readonly Dictionary<string, object> values = new Dictionary<string, object>();
        public void SetFloat(string name, float value) => values[name] = value;
        public void SetBool(string name, bool value) => values[name] = value;
        public float GetFloat(string name) => values.TryGetValue(name, out object v) ? (float)v : 0;
        public bool GetBool(string name) => values.TryGetValue(name, out object v) && (bool)v;
    }

    public struct Keyframe
    {
        public float time, value;
        public Keyframe(float time, float value) { this.time = time; this.value = value; }
    }

    /// <summary>Keys joined by straight lines, held flat before the first and after the last.</summary>
    public class AnimationCurve
    {
        public Keyframe[] keys;
        public AnimationCurve(params Keyframe[] keys) { this.keys = keys; }
        public float Evaluate(float t)
        {
            if (t <= keys[0].time) return keys[0].value;
            for (int i = 1; i < keys.Length; i++)
                if (t <= keys[i].time)
                    return Mathf.Lerp(keys[i - 1].value, keys[i].value, Mathf.InverseLerp(keys[i - 1].time, keys[i].time, t));
            return keys[keys.Length - 1].value;
        }
    }

    public class AudioClip : Object
    {
        public float length { get; private set; }
        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream) =>
            new AudioClip { name = name, length = (float)lengthSamples / frequency };
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1, pitch = 1;
        public bool loop, playOnAwake = true;
        private bool playing;
        private float startedAt;

        public bool isPlaying => playing && clip != null &&
            (loop || (Time.realtimeSinceStartup - startedAt) * Math.Abs(pitch) < clip.length);
        public void Play()
        {
            playing = true;
            startedAt = Time.realtimeSinceStartup;
        }
        public void Stop() => playing = false;
    }

    public class Texture : Object
    {
        public int width { get; protected set; }
        public int height { get; protected set; }
    }

    public class Texture2D : Texture
    {
        private Color[] pixels;
        public Texture2D(int width, int height) => Resize(width, height);
        public Color[] GetPixels() => (Color[])pixels.Clone();
        public void SetPixels(Color[] colors) => pixels = (Color[])colors.Clone();
        public bool Resize(int w, int h)
        {
            width = w;
            height = h;
            pixels = new Color[w * h];
            return true;
        }
        public void Apply() { }
        /// <summary>Takes the image's size from its PNG header; its pixels stay blank.</summary>
        public bool LoadImage(byte[] data)
        {
            if (data.Length < 24 || data[1] != 'P' || data[2] != 'N' || data[3] != 'G') return false;
            int At(int i) => data[i] << 24 | data[i + 1] << 16 | data[i + 2] << 8 | data[i + 3];
            return Resize(At(16), At(20));
        }
        internal override Object Clone(Action<GameObject> place) =>
            new Texture2D(width, height) { name = name + "(Clone)", pixels = GetPixels() };
    }

    public class Material : Object
    {
        private readonly Dictionary<string, Color> colors = new Dictionary<string, Color>();
        public Color GetColor(string name) => colors.TryGetValue(name, out Color c) ? c : new Color(0, 0, 0, 0);
        public void SetColor(string name, Color c) => colors[name] = c;
    }

    /// <summary>Immediate GUI: what is drawn is listed in Host.gui; a button is pressed by Host.ClickGui.</summary>
    public static class GUI
    {
        public static void Label(Rect r, string text) => Host.gui.Add("Label " + text);
        public static void DrawTexture(Rect r, Texture t) => Host.gui.Add("Texture " + r + " " + t.name);
        public static bool Button(Rect r, string text)
        {
            Host.gui.Add("Button " + r);
            if (!(Host.guiClick is Vector2 p) || !r.Contains(p)) return false;
            Host.guiClick = null;
            return true;
        }
    }

    /// <summary>Fetches a file:// or http address at once; a coroutine that yields it goes on next frame.</summary>
    public class WWW
    {
        public byte[] bytes { get; }
        public string error { get; }
        public string text => System.Text.Encoding.UTF8.GetString(bytes);

        public WWW(string url)
        {
            try
            {
                var uri = new Uri(url);
                bytes = uri.IsFile ? File.ReadAllBytes(uri.LocalPath) : new HttpClient().GetByteArrayAsync(uri).Result;
            }
            catch (Exception e)
            {
                error = e.Message;
                bytes = new byte[0];
            }
        }
    }
}
