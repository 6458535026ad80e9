// Stand-in for the Unity engine (not Unity itself): sprites, textures, sound, resources and the
// plain components the scripts use, written from what the game scripts and the example host call.
// Nothing is drawn or heard: these keep the state that the scripts set and read.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute { }

    /// <summary>Pixels in rows from the bottom left, as Unity keeps them.</summary>
    public class Texture2D : Object
    {
        public readonly int width, height;
        Color[] pixels;

        public Texture2D(int width, int height)
        {
            this.width = width;
            this.height = height;
            pixels = new Color[width * height];
        }

        public Color[] GetPixels(int x, int y, int blockWidth, int blockHeight)
        {
            var block = new Color[blockWidth * blockHeight];
            for (int row = 0; row < blockHeight; row++)
            {
                Array.Copy(pixels, (y + row) * width + x, block, row * blockWidth, blockWidth);
            }
            return block;
        }

        public void SetPixels(Color[] colors)
        {
            pixels = (Color[])colors.Clone();
        }

        /// <summary>Unity uploads the pixels to the graphics card here; nothing to do.</summary>
        public void Apply() { }
    }

    public class Sprite : Object
    {
        public Texture2D texture { get; private set; }
        public Rect rect { get; private set; }
        public Rect textureRect { get; private set; }

        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot)
        {
            return new Sprite { texture = texture, rect = rect, textureRect = rect };
        }
    }

    public class AudioClip : Object { }

    /// <summary>Assets by folder, as the host registers them.</summary>
    public static class Resources
    {
        internal static readonly List<(string path, Object asset)> assets = new List<(string, Object)>();

        public static void Add(string path, Object asset) { assets.Add((path, asset)); }

        public static T[] LoadAll<T>(string path) where T : Object
        {
            return assets.Where(a => a.path == path).Select(a => a.asset).OfType<T>().ToArray();
        }
    }

    public class SpriteRenderer : Behaviour { }

    public class Animator : Behaviour
    {
        readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();

        public void SetBool(string name, bool value) { bools[name] = value; }
        public bool GetBool(string name) { return bools.TryGetValue(name, out bool value) && value; }
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool loop;
        public bool isPlaying { get; private set; }

        public void Play() { isPlaying = true; }
        public void Stop() { isPlaying = false; }
    }

    public class Collider : Behaviour
    {
        public Bounds bounds { get { return new Bounds(transform.position, Vector3.zero); } }
    }

    public class Collision { }

    public class Camera : Behaviour
    {
        public static Camera main;
        public float aspect;
    }
}
