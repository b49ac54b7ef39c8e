// Stand-in for the Unity engine's media and rendering parts: WWW, Texture2D, Sprite, Animator, Animation,
// AudioSource, GUITexture, Collider, SpriteRenderer and ParticleSystem. Each keeps the state it is given.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Text;

namespace UnityEngine
{
    /// <summary>
    /// Loads at once: file:// reads the file, http(s):// fetches the address.
    /// </summary>
    public class WWW
    {
        private static readonly HttpClient http = new HttpClient();

        /// <summary>
        /// Unity's WWW downloads in the background and reports failures through its error property.
        /// Here the constructor blocks until the bytes arrive, and any exception leaves an empty
        /// byte array with no error to read.
        /// </summary>
        public WWW(string url)
        {
            try
            {
                bytes = url.StartsWith("file://") ? File.ReadAllBytes(new Uri(url).LocalPath) : http.GetByteArrayAsync(url).GetAwaiter().GetResult();
            }
            catch (Exception)
            {
                bytes = new byte[0];
            }
        }

        public byte[] bytes { get; private set; }

        public string text
        {
            get { return new UTF8Encoding(false).GetString(bytes).TrimStart('\uFEFF'); }
        }

        /// <summary>
        /// A texture of the size the PNG header gives.
        /// </summary>
        public Texture2D texture
        {
            get
            {
                if (bytes.Length < 24) return new Texture2D(0, 0);
                return new Texture2D(BigEndian(16), BigEndian(20));
            }
        }

        private int BigEndian(int offset)
        {
            return bytes[offset] << 24 | bytes[offset + 1] << 16 | bytes[offset + 2] << 8 | bytes[offset + 3];
        }
    }

    public class Texture2D : Object
    {
        public Texture2D(int width, int height)
        {
            this.width = width;
            this.height = height;
        }

        public int width { get; private set; }
        public int height { get; private set; }
    }

    public class Sprite : Object
    {
        public Texture2D texture { get; private set; }
        public Rect rect { get; private set; }

        /// <summary>
        /// The pivot argument is ignored, unlike Unity, which stores it on the sprite.
        /// </summary>
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot)
        {
            return new Sprite { texture = texture, rect = rect };
        }
    }

    public class Animator : Behaviour
    {
        [NonSerialized] private readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();

        public void SetBool(string name, bool value)
        {
            bools[name] = value;
        }

        public bool GetBool(string name)
        {
            return bools.TryGetValue(name, out bool value) && value;
        }
    }

    public enum WrapMode
    {
        Default = 0,
        Once = 1,
        Loop = 2,
        PingPong = 4,
        ClampForever = 8
    }

    public class AnimationClip : Object
    {
    }

    public class AnimationState
    {
        public string name;
        public float speed = 1;
    }

    /// <summary>
    /// Clips are registered with AddClip; CrossFade makes that clip the playing one.
    /// </summary>
    public class Animation : Behaviour
    {
        public AnimationClip clip;
        public WrapMode wrapMode;
        [NonSerialized] private readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
        [NonSerialized] private string playing;

        public AnimationState this[string name]
        {
            get { return states.TryGetValue(name, out AnimationState state) ? state : null; }
        }

        public void AddClip(AnimationClip clip, string newName)
        {
            states[newName] = new AnimationState { name = newName };
        }

        /// <summary>
        /// fadeLength is ignored and the clip counts as playing as soon as this is called; Unity
        /// blends over fadeLength and stops a non-looping clip at its end.
        /// </summary>
        public void CrossFade(string animation, float fadeLength)
        {
            playing = animation;
        }

        public bool IsPlaying(string name)
        {
            return playing == name;
        }
    }

    public class AudioClip : Object
    {
    }

    public class AudioSource : Behaviour
    {
        public float pitch = 1;

        /// <summary>
        /// The clip last played with PlayOneShot.
        /// </summary>
        public AudioClip lastOneShot { get; private set; }

        public void PlayOneShot(AudioClip clip)
        {
            lastOneShot = clip;
        }
    }

    public class GUITexture : Behaviour
    {
        public Color color;
        public Rect pixelInset;
    }

    public class Collider : Component
    {
        public bool enabled = true;
    }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
    }

    public class ParticleSystem : Component
    {
    }
}
