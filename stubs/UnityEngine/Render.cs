// Stand-in for Unity's camera, textures, audio and the Android bridge (UnityEngine.dll).
// Rendering is not rebuilt: Render draws nothing, so a read texture is blank; EncodeToPNG writes a
// valid PNG of the texture's pixels. Audio only keeps whether it plays. The Android bridge prints
// each call as "[android] ..." and answers nothing (ads, billing and sign-in are not rebuilt).
using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public RenderTexture targetTexture;
        /// <summary>The active camera tagged MainCamera.</summary>
        public static Camera main
        {
            get
            {
                return Engine.objects.Where(o => o.activeInHierarchy && o.tag == "MainCamera")
                    .Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null);
            }
        }
        /// <summary>Draws nothing: the target is cleared to black.</summary>
        public void Render()
        {
            if (targetTexture != null) Array.Clear(targetTexture.pixels, 0, targetTexture.pixels.Length);
        }
    }

    public enum TextureFormat { RGB24 }

    public class Texture : Object
    {
        internal byte[] pixels;   // RGBA, bottom row first
        public int width { get; private set; }
        public int height { get; private set; }
        protected Texture(int width, int height)
        {
            this.width = width;
            this.height = height;
            pixels = new byte[width * height * 4];
        }
    }

    public class RenderTexture : Texture
    {
        public static RenderTexture active;
        public RenderTexture(int width, int height, int depth) : base(width, height) { }
    }

    public class Texture2D : Texture
    {
        public Texture2D(int width, int height) : base(width, height) { }
        /// <summary>
        /// The format and mip-chain flag are ignored, so every texture keeps four bytes per pixel,
        /// unlike Unity, where RGB24 stores three.
        /// </summary>
        public Texture2D(int width, int height, TextureFormat format, bool mipChain) : base(width, height) { }

        /// <summary>Copies a region of the active render target (the blank screen when none) to x, y.</summary>
        public void ReadPixels(Rect source, int destX, int destY)
        {
            Texture from = RenderTexture.active;
            for (int y = 0; y < (int)source.height; y++)
                for (int x = 0; x < (int)source.width; x++)
                {
                    int tx = destX + x, ty = destY + y, sx = (int)source.x + x, sy = (int)source.y + y;
                    if (tx >= width || ty >= height) continue;
                    bool inside = from != null && sx < from.width && sy < from.height;
                    for (int k = 0; k < 4; k++)
                        pixels[(ty * width + tx) * 4 + k] = inside ? from.pixels[(sy * from.width + sx) * 4 + k] : (byte)(k == 3 ? 255 : 0);
                }
        }
        public void ReadPixels(Rect source, int destX, int destY, bool recalculateMipMaps) { ReadPixels(source, destX, destY); }
        /// <summary>
        /// The body is empty, unlike Unity, where Apply uploads pixel changes to the GPU; this stub
        /// reads its pixels straight from the array.
        /// </summary>
        public void Apply() { }

        /// <summary>A PNG (RGBA, 8 bits) of the pixels.</summary>
        public byte[] EncodeToPNG()
        {
            var raw = new MemoryStream();
            for (int y = height - 1; y >= 0; y--)
            {
                raw.WriteByte(0);
                raw.Write(pixels, y * width * 4, width * 4);
            }
            var z = new MemoryStream();
            using (var zs = new ZLibStream(z, CompressionLevel.Optimal, true)) raw.WriteTo(zs);
            var png = new MemoryStream();
            png.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 }, 0, 8);
            var header = new MemoryStream();
            header.Write(BigEndian(width), 0, 4);
            header.Write(BigEndian(height), 0, 4);
            header.Write(new byte[] { 8, 6, 0, 0, 0 }, 0, 5);
            Chunk(png, "IHDR", header.ToArray());
            Chunk(png, "IDAT", z.ToArray());
            Chunk(png, "IEND", new byte[0]);
            return png.ToArray();
        }
        static byte[] BigEndian(int v) { return new[] { (byte)(v >> 24), (byte)(v >> 16), (byte)(v >> 8), (byte)v }; }
        static void Chunk(Stream s, string type, byte[] data)
        {
            byte[] body = Encoding.ASCII.GetBytes(type).Concat(data).ToArray();
            s.Write(BigEndian(data.Length), 0, 4);
            s.Write(body, 0, body.Length);
            uint crc = 0xffffffff;
            foreach (byte b in body)
            {
                crc ^= b;
                for (int k = 0; k < 8; k++) crc = (crc & 1) != 0 ? 0xedb88320 ^ (crc >> 1) : crc >> 1;
            }
            s.Write(BigEndian((int)~crc), 0, 4);
        }
    }

    public class Sprite : Object { }

    public class AudioSource : Behaviour
    {
        public bool isPlaying { get; private set; }
        /// <summary>
        /// isPlaying stays true until Stop is called, unlike Unity, where it turns false once the
        /// clip finishes.
        /// </summary>
        public void Play() { isPlaying = true; }
        public void Stop() { isPlaying = false; }
    }

    /// <summary>Prints each call as "[android] method(args)" and returns defaults.</summary>
    public class AndroidJavaObject : IDisposable
    {
        protected readonly string className;
        public AndroidJavaObject(string className, params object[] args) { this.className = className; }
        public void Call(string methodName, params object[] args)
        {
            Console.WriteLine("[android] " + methodName + "(" + string.Join(", ", args ?? new object[0]) + ")");
        }
        public T Call<T>(string methodName, params object[] args) { Call(methodName, args); return default(T); }
        public T CallStatic<T>(string methodName, params object[] args) { Call(methodName, args); return default(T); }
        public T GetStatic<T>(string fieldName)
        {
            // A field of object type yields a new proxy named after the field, and any other type
            // gives the default, unlike Unity, which reads the Java field's value.
            if (typeof(T) == typeof(AndroidJavaObject)) return (T)(object)new AndroidJavaObject(className + "." + fieldName);
            return default(T);
        }
        /// <summary>No Java reference is held here, so there is nothing to release.</summary>
        public void Dispose() { }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }
    }
}

namespace UnityEngine.UI
{
    public class Graphic : Behaviour
    {
        public Color color = Color.white;
    }

    public class Text : Graphic
    {
        public string text = "";
    }

    public class Image : Graphic
    {
        public Sprite sprite;
        public float fillAmount = 1;
    }

    public class RawImage : Graphic
    {
        public Texture texture;
    }

    public class Toggle : Behaviour
    {
        public bool isOn;
    }
}
