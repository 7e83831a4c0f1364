// Stand-in for the Unity engine: assets (TextAsset, Texture, Texture2D, RenderTexture, Sprite, Font, Material, Shader, AudioClip, Mesh, AnimationClip) and blank placeholders.
using System;
using System.IO;
using System.Text;

namespace UnityEngine
{
    /// <summary>
    /// When no byte order mark is present, the bytes are read as UTF-8.
    /// </summary>
    public class TextAsset : Object
    {
        readonly byte[] m_Bytes;
        public TextAsset() : this("") { }
        public TextAsset(string text) { m_Bytes = Encoding.UTF8.GetBytes(text ?? ""); }
        internal TextAsset(string name, byte[] bytes) { this.name = name; m_Bytes = bytes; }
        public string text => DecodeText(m_Bytes);
        public byte[] bytes => m_Bytes;
        public override string ToString() => text;

        // UTF-8 unless the bytes start with another byte order mark.
        internal static string DecodeText(byte[] data)
        {
            if (data == null) return null;
            if (data.Length >= 2 && data[0] == 0xFF && data[1] == 0xFE) return Encoding.Unicode.GetString(data, 2, data.Length - 2);
            if (data.Length >= 2 && data[0] == 0xFE && data[1] == 0xFF) return Encoding.BigEndianUnicode.GetString(data, 2, data.Length - 2);
            if (data.Length >= 3 && data[0] == 0xEF && data[1] == 0xBB && data[2] == 0xBF) return Encoding.UTF8.GetString(data, 3, data.Length - 3);
            return Encoding.UTF8.GetString(data);
        }
    }

    public class Texture : Object
    {
        internal int m_Width = 2, m_Height = 2;
        public virtual int width { get => m_Width; set => m_Width = value; }
        public virtual int height { get => m_Height; set => m_Height = value; }
        public FilterMode filterMode { get; set; } = FilterMode.Bilinear;
        public TextureWrapMode wrapMode { get; set; }
        public int anisoLevel { get; set; } = 1;
    }

    // Keeps the pixels it is given; LoadImage reads the size from a PNG or JPEG header and keeps the file bytes.
    public class Texture2D : Texture
    {
        Color32[] m_Pixels;
        byte[] m_Encoded;
        public TextureFormat format { get; private set; } = TextureFormat.RGBA32;

        public Texture2D(int width, int height) : this(width, height, TextureFormat.RGBA32, true) { }
        public Texture2D(int width, int height, TextureFormat textureFormat, bool mipChain)
        {
            m_Width = Math.Max(1, width); m_Height = Math.Max(1, height); format = textureFormat;
            m_Pixels = new Color32[m_Width * m_Height];
        }
        internal Texture2D() : this(2, 2) { }

        /// <summary>
        /// Each read builds a new 4x4 texture here, whereas Unity returns one shared built-in white
        /// texture.
        /// </summary>
        public static Texture2D whiteTexture => Filled(new Color32(255, 255, 255, 255));
        public static Texture2D blackTexture => Filled(new Color32(0, 0, 0, 255));
        static Texture2D Filled(Color32 c)
        {
            var t = new Texture2D(4, 4);
            for (int i = 0; i < t.m_Pixels.Length; i++) t.m_Pixels[i] = c;
            return t;
        }

        public bool LoadImage(byte[] data) => LoadImage(data, false);
        public bool LoadImage(byte[] data, bool markNonReadable)
        {
            if (data == null || !ImageSize(data, out int w, out int h))
            {
                // Unity shows a red question-mark 8x8 texture for data it cannot read.
                m_Width = 8; m_Height = 8; m_Pixels = new Color32[64]; m_Encoded = null;
                return false;
            }
            // Only the size is read from the header, so every pixel stays transparent black. Unity
            // decodes the image, so GetPixels returns its content.
            m_Width = w; m_Height = h; m_Pixels = new Color32[w * h]; m_Encoded = (byte[])data.Clone();
            return true;
        }
        /// <summary>
        /// The data is ignored here. Unity copies the raw bytes into the texture's pixels.
        /// </summary>
        public void LoadRawTextureData(byte[] data) { }

        internal static bool ImageSize(byte[] d, out int w, out int h)
        {
            w = h = 0;
            if (d.Length > 24 && d[0] == 0x89 && d[1] == 'P' && d[2] == 'N' && d[3] == 'G')
            {
                w = (d[16] << 24) | (d[17] << 16) | (d[18] << 8) | d[19];
                h = (d[20] << 24) | (d[21] << 16) | (d[22] << 8) | d[23];
                return w > 0 && h > 0;
            }
            if (d.Length > 4 && d[0] == 0xFF && d[1] == 0xD8)
            {
                int i = 2;
                while (i + 9 < d.Length)
                {
                    if (d[i] != 0xFF) { i++; continue; }
                    byte marker = d[i + 1];
                    int len = (d[i + 2] << 8) | d[i + 3];
                    if (marker >= 0xC0 && marker <= 0xCF && marker != 0xC4 && marker != 0xC8 && marker != 0xCC)
                    {
                        h = (d[i + 5] << 8) | d[i + 6];
                        w = (d[i + 7] << 8) | d[i + 8];
                        return w > 0 && h > 0;
                    }
                    i += 2 + len;
                }
            }
            return false;
        }

        public byte[] EncodeToPNG() => m_Encoded != null && m_Encoded.Length > 8 && m_Encoded[0] == 0x89 ? (byte[])m_Encoded.Clone() : PngWriter.Write(m_Width, m_Height, m_Pixels);
        /// <summary>
        /// PNG bytes are returned here, not a JPEG. Unity encodes a JPEG, and the quality argument
        /// is ignored too.
        /// </summary>
        public byte[] EncodeToJPG() => EncodeToPNG();
        public byte[] EncodeToJPG(int quality) => EncodeToPNG();

        /// <summary>
        /// Coordinates out of range are always clamped to the edge here (see Index). Unity clamps
        /// or repeats them according to wrapMode.
        /// </summary>
        public Color GetPixel(int x, int y)
        {
            var c = m_Pixels[Index(x, y)];
            return new Color(c.r / 255f, c.g / 255f, c.b / 255f, c.a / 255f);
        }
        public void SetPixel(int x, int y, Color color) { m_Pixels[Index(x, y)] = ToColor32(color); m_Encoded = null; }
        public Color[] GetPixels()
        {
            var result = new Color[m_Pixels.Length];
            for (int i = 0; i < result.Length; i++) { var c = m_Pixels[i]; result[i] = new Color(c.r / 255f, c.g / 255f, c.b / 255f, c.a / 255f); }
            return result;
        }
        public void SetPixels(Color[] colors)
        {
            for (int i = 0; i < colors.Length && i < m_Pixels.Length; i++) m_Pixels[i] = ToColor32(colors[i]);
            m_Encoded = null;
        }
        public Color32[] GetPixels32() => (Color32[])m_Pixels.Clone();
        public void SetPixels32(Color32[] colors) { Array.Copy(colors, m_Pixels, Math.Min(colors.Length, m_Pixels.Length)); m_Encoded = null; }
        public void Apply() { }
        public void Apply(bool updateMipmaps) { }
        /// <summary>
        /// Nothing happens here. In Unity, makeNoLongerReadable true makes later pixel reads on the
        /// CPU fail.
        /// </summary>
        public void Apply(bool updateMipmaps, bool makeNoLongerReadable) { }
        public bool Resize(int width, int height)
        {
            m_Width = width; m_Height = height; m_Pixels = new Color32[width * height]; m_Encoded = null;
            return true;
        }
        // Reads the "screen": nothing is drawn, so the pixels come out blank.
        public void ReadPixels(Rect source, int destX, int destY) { m_Encoded = null; }
        public void ReadPixels(Rect source, int destX, int destY, bool recalculateMipMaps) { m_Encoded = null; }

        int Index(int x, int y)
        {
            x = Math.Max(0, Math.Min(m_Width - 1, x)); y = Math.Max(0, Math.Min(m_Height - 1, y));
            return y * m_Width + x;
        }
        static Color32 ToColor32(Color c) => new Color32(B(c.r), B(c.g), B(c.b), B(c.a));
        static byte B(float f) => (byte)Math.Round(Math.Max(0f, Math.Min(1f, f)) * 255f);
    }

    // A minimal PNG writer (RGBA, stored deflate blocks through ZLibStream) for EncodeToPNG of pixels set in code.
    static class PngWriter
    {
        internal static byte[] Write(int w, int h, Color32[] px)
        {
            var raw = new MemoryStream();
            for (int y = h - 1; y >= 0; y--)
            {
                raw.WriteByte(0);
                for (int x = 0; x < w; x++) { var c = px[y * w + x]; raw.WriteByte(c.r); raw.WriteByte(c.g); raw.WriteByte(c.b); raw.WriteByte(c.a); }
            }
            var z = new MemoryStream();
            using (var zs = new System.IO.Compression.ZLibStream(z, System.IO.Compression.CompressionLevel.Fastest, true)) raw.WriteTo(zs);
            var png = new MemoryStream();
            png.Write(new byte[] { 0x89, 0x50, 0x4E, 0x47, 0x0D, 0x0A, 0x1A, 0x0A });
            var ihdr = new byte[13];
            BE(ihdr, 0, w); BE(ihdr, 4, h); ihdr[8] = 8; ihdr[9] = 6;
            Chunk(png, "IHDR", ihdr);
            Chunk(png, "IDAT", z.ToArray());
            Chunk(png, "IEND", Array.Empty<byte>());
            return png.ToArray();
        }
        static void BE(byte[] b, int at, int v) { b[at] = (byte)(v >> 24); b[at + 1] = (byte)(v >> 16); b[at + 2] = (byte)(v >> 8); b[at + 3] = (byte)v; }
        static uint Crc(byte[] data)
        {
            uint c = 0xFFFFFFFF;
            foreach (byte b in data)
            {
                c ^= b;
                for (int k = 0; k < 8; k++) c = (c & 1) != 0 ? 0xEDB88320 ^ (c >> 1) : c >> 1;
            }
            return ~c;
        }
        static void Chunk(Stream s, string type, byte[] data)
        {
            var len = new byte[4]; BE(len, 0, data.Length); s.Write(len);
            var td = new byte[4 + data.Length];
            Encoding.ASCII.GetBytes(type, 0, 4, td, 0); Array.Copy(data, 0, td, 4, data.Length);
            s.Write(td);
            var crc = new byte[4]; BE(crc, 0, (int)Crc(td)); s.Write(crc);
        }
    }

    public class RenderTexture : Texture
    {
        public int depth { get; set; }
        public RenderTexture(int width, int height, int depth) { m_Width = width; m_Height = height; this.depth = depth; }
        public static RenderTexture active { get; set; }
        /// <summary>
        /// Each call creates a new texture here. Unity may hand back one from its pool of temporary
        /// textures.
        /// </summary>
        public static RenderTexture GetTemporary(int width, int height) => new RenderTexture(width, height, 0);
        public static RenderTexture GetTemporary(int width, int height, int depthBuffer) => new RenderTexture(width, height, depthBuffer);
        public static void ReleaseTemporary(RenderTexture temp) { }
        public bool Create() => true;
        public void Release() { }
    }

    public class Sprite : Object
    {
        public Texture2D texture { get; private set; }
        public Rect rect { get; private set; }
        /// <summary>
        /// The pivot is dropped here, and no pivot can be read back. Unity keeps the sprite's
        /// pivot.
        /// </summary>
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) => new Sprite { texture = texture, rect = rect };
    }

    public class Font : Object
    {
        public Font() { }
        public Font(string name) { this.name = name; }
        public Material material { get; set; }
        public int fontSize => 0;
        public bool dynamic => true;
    }

    public class Shader : Object
    {
        // Any shader name is found: nothing is drawn, so the name is all a material needs.
        public static Shader Find(string name) => new Shader { name = name };
        public bool isSupported => true;
        public static int PropertyToID(string name) => name.GetHashCode();
    }

    public class Material : Object
    {
        readonly System.Collections.Generic.Dictionary<string, object> m_Values = new System.Collections.Generic.Dictionary<string, object>();
        public Material(Shader shader) { this.shader = shader; name = shader?.name ?? ""; }
        public Material(Material source) { shader = source.shader; name = source.name; m_Values = new System.Collections.Generic.Dictionary<string, object>(source.m_Values); }
        internal Material() { shader = Shader.Find("Standard"); }
        public Shader shader { get; set; }
        public int renderQueue { get; set; } = 3000;
        public Color color { get => GetColor("_Color"); set => SetColor("_Color", value); }
        public Texture mainTexture { get => GetTexture("_MainTex"); set => SetTexture("_MainTex", value); }
        public Vector2 mainTextureOffset { get; set; }
        public Vector2 mainTextureScale { get; set; } = new Vector2(1, 1);
        public void SetColor(string name, Color value) => m_Values[name] = value;
        public Color GetColor(string name) => m_Values.TryGetValue(name, out var v) && v is Color c ? c : Color.white;
        public void SetTexture(string name, Texture value) => m_Values[name] = value;
        public Texture GetTexture(string name) => m_Values.TryGetValue(name, out var v) ? v as Texture : null;
        public void SetFloat(string name, float value) => m_Values[name] = value;
        public float GetFloat(string name) => m_Values.TryGetValue(name, out var v) && v is float f ? f : 0f;
        public void SetInt(string name, int value) => m_Values[name] = (float)value;
        public int GetInt(string name) => (int)GetFloat(name);
        public void SetVector(string name, Vector4 value) => m_Values[name] = value;
        public Vector4 GetVector(string name) => m_Values.TryGetValue(name, out var v) && v is Vector4 f ? f : default;
        /// <summary>
        /// The answer is always true here. Unity answers from the shader's actual properties.
        /// </summary>
        public bool HasProperty(string name) => true;
        public void SetTextureOffset(string name, Vector2 value) { if (name == "_MainTex") mainTextureOffset = value; }
        public void SetTextureScale(string name, Vector2 value) { if (name == "_MainTex") mainTextureScale = value; }
        public Vector2 GetTextureOffset(string name) => name == "_MainTex" ? mainTextureOffset : default;
    }

    public class AudioClip : Object
    {
        public float length { get; internal set; }
        public int samples { get; internal set; }
        public int channels { get; internal set; } = 2;
        public int frequency { get; internal set; } = 44100;
        public bool LoadAudioData() => true;
    }

    public class Mesh : Object { }

    public class AnimationClip : Object
    {
        public float length { get; set; } = 1f;
        public WrapMode wrapMode { get; set; }
        public bool legacy { get; set; } = true;
        public float frameRate { get; set; } = 30f;
    }

    public class ScriptableObject : Object
    {
        public static ScriptableObject CreateInstance(Type type) => (ScriptableObject)Activator.CreateInstance(type, true);
        /// <summary>
        /// Unity also calls Awake and OnEnable on the new object. This stub only constructs it.
        /// </summary>
        public static T CreateInstance<T>() where T : ScriptableObject => (T)Activator.CreateInstance(typeof(T), true);
    }

    // Blank stand-ins for assets whose content is not written: a prefab is a placeholder GameObject (not in the scene).
    static class Placeholders
    {
        internal static Object Make(Type type, string name)
        {
            if (type == null || type == typeof(Object) || type == typeof(GameObject)) return GameObject.NewAsset(name, true);
            if (typeof(Component).IsAssignableFrom(type)) return GameObject.NewAsset(name, true).GetComponent(type);
            Object obj;
            if (type == typeof(Texture)) obj = new Texture2D();
            else if (type == typeof(Texture2D)) obj = new Texture2D();
            else if (type == typeof(Material)) obj = new Material();
            else if (type == typeof(Sprite)) obj = Sprite.Create(new Texture2D(), new Rect(0, 0, 2, 2), new Vector2(0.5f, 0.5f));
            else if (type == typeof(TextAsset)) obj = new TextAsset();
            else if (type == typeof(AudioClip)) obj = new AudioClip { length = 1f, samples = 44100 };
            else if (type.IsAbstract) return null;
            else
            {
                try { obj = (Object)Activator.CreateInstance(type, true); }
                catch (MissingMethodException) { obj = (Object)System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(type); }
            }
            obj.name = name;
            return obj;
        }
    }
}
