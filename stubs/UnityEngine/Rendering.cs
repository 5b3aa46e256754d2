// A stand-in for Unity's engine API, written for this project: sprites, text, the camera, loaded
// resources and the log. There is no renderer; these only hold what the scripts set.
using System;
using System.Buffers.Binary;
using System.IO;

namespace UnityEngine
{
    public class Texture2D : Object
    {
        public int width { get; }
        public int height { get; }

        public Texture2D(int width, int height)
        {
            this.width = width;
            this.height = height;
        }
    }

    public class Sprite : Object
    {
        public Texture2D texture { get; private set; }
        public Rect rect { get; private set; }
        public Vector2 pivot { get; private set; }
        public float pixelsPerUnit { get; private set; }

        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit)
        {
            return new Sprite { texture = texture, rect = rect, pivot = pivot, pixelsPerUnit = pixelsPerUnit };
        }
    }

    public class SpriteRenderer : Component
    {
        public Sprite sprite { get; set; }
    }

    public class TextMesh : Component
    {
        public string text { get; set; }
        public Color color { get; set; }
        public int fontSize { get; set; }
    }

    public class Camera : Component
    {
    }

    public static class Resources
    {
        /// <summary>
        /// A texture from Resources/path.png beside the program, its size read from the PNG
        /// header; null where there is no such file.
        /// </summary>
        public static T Load<T>(string path) where T : Object
        {
            var file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".png");
            if (typeof(T) != typeof(Texture2D) || !File.Exists(file))
            {
                return null;
            }
            var header = new byte[24];
            using (var stream = File.OpenRead(file))
            {
                stream.ReadExactly(header);
            }
            // The IHDR chunk's width and height, big-endian, follow the 8-byte signature and the
            // chunk's length and type.
            return new Texture2D(BinaryPrimitives.ReadInt32BigEndian(header.AsSpan(16)), BinaryPrimitives.ReadInt32BigEndian(header.AsSpan(20))) as T;
        }

        public static Object[] FindObjectsOfTypeAll(Type type)
        {
            return Object.FindAll(type);
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }

        public static void DrawRay(Vector3 start, Vector3 dir, Color color)
        {
        }
    }

    /// <summary>
    /// Empty: a script imports its members, and uses none.
    /// </summary>
    public class GraphicsBuffer
    {
    }
}
