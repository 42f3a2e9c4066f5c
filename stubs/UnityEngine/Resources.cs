// Stands in for Unity's Resources and asset types: loads text, PNG sizes and WAV lengths from the Resources folder.
using System;
using System.Buffers.Binary;
using System.IO;
using System.Text;

namespace UnityEngine
{
    public static class Resources
    {
        public static string root = Path.Combine(AppContext.BaseDirectory, "Resources");

        // Loads asset types defined outside this assembly (Introloop registers it from its static constructor).
        public static Func<string, Type, Object> loader_hook;

        public static Object Load(string path) { return Load(path, typeof(Object)); }
        public static T Load<T>(string path) where T : Object { return Load(path, typeof(T)) as T; }

        public static Object Load(string path, Type type)
        {
            if (type.Assembly != typeof(Object).Assembly)
            {
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(type.TypeHandle);
                return loader_hook?.Invoke(path, type);
            }
            Object asset;
            string file = Path.Combine(root, path);
            string name = Path.GetFileName(path);
            // Any path under Prefabs/ gives a new blank prefab, whether or not a file exists;
            // Unity returns null for a missing asset.
            if (path.StartsWith("Prefabs/"))
                asset = new GameObject(name, false) { grows = true };   // a blank prefab
            else if (File.Exists(file + ".txt"))
                asset = new TextAsset(File.ReadAllText(file + ".txt")) { name = name };
            else if (File.Exists(file + ".png"))
            {
                byte[] head = new byte[24];
                using (FileStream s = File.OpenRead(file + ".png")) s.ReadExactly(head, 0, 24);
                // Only the width and height in the PNG header are read; no pixels are loaded,
                // unlike Unity.
                Texture2D t = new Texture2D(BinaryPrimitives.ReadInt32BigEndian(head.AsSpan(16)), BinaryPrimitives.ReadInt32BigEndian(head.AsSpan(20))) { name = name, path = path };
                asset = type == typeof(Sprite) ? Sprite.Create(t, new Rect(0f, 0f, t.width, t.height), new Vector2(0.5f, 0.5f)) : t;
            }
            else if (File.Exists(file + ".wav"))
                asset = new AudioClip(name, path, wav_length(File.ReadAllBytes(file + ".wav")));
            else
                return null;
            return type.IsInstanceOfType(asset) ? asset : null;
        }

        /// <summary>
        /// Does nothing in this stub; Unity's version starts unloading unreferenced assets and
        /// returns an AsyncOperation.
        /// </summary>
        public static void UnloadUnusedAssets() { }

        // Seconds: the data chunk's size over the fmt chunk's byte rate.
        static float wav_length(byte[] b)
        {
            int rate = 0;
            for (int p = 12; p + 8 <= b.Length;)
            {
                string id = Encoding.ASCII.GetString(b, p, 4);
                int size = BitConverter.ToInt32(b, p + 4);
                if (id == "fmt ") rate = BitConverter.ToInt32(b, p + 16);
                else if (id == "data") return rate > 0 ? (float)size / rate : 0f;
                p += 8 + size + (size & 1);
            }
            return 0f;
        }
    }

    public class TextAsset : Object
    {
        public string text { get; }
        public TextAsset(string text) { this.text = text; }
    }

    // name is the file name, as in Unity; path (not Unity's) is the Resources path, for printing.
    public class Texture2D : Object
    {
        public int width { get; }
        public int height { get; }
        public string path = "";
        public Texture2D(int width, int height) { this.width = width; this.height = height; }
    }

    public class Sprite : Object
    {
        public Texture2D texture { get; private set; }
        public Rect rect { get; private set; }
        public Vector2 pivot { get; private set; }   // in pixels, as in Unity
        public string path = "";

        // World units are pixels; pivot is given 0..1.
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot)
        {
            return new Sprite
            {
                texture = texture, rect = rect, pivot = new Vector2(pivot.x * rect.width, pivot.y * rect.height),
                name = texture.name, path = texture.path,
            };
        }
    }

    public class AudioClip : Object
    {
        public float length { get; }
        public string path;
        internal AudioClip(string name, string path, float length) { this.name = name; this.path = path; this.length = length; }
    }
}
