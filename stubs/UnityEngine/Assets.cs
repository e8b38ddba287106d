// Stand-in for the Unity engine's assets: art is blank and sized, text assets hold their text.
namespace UnityEngine
{
    public class TextAsset : Object
    {
        readonly string content;
        public TextAsset() : this("") { }
        public TextAsset(string text) { content = text; }
        public string text { get { return content; } }
        public byte[] bytes { get { return System.Text.Encoding.UTF8.GetBytes(content); } }
    }

    public class Texture : Object
    {
        public virtual int width { get; set; }
        public virtual int height { get; set; }
    }

    public enum TextureFormat { Alpha8, RGB24, RGBA32, ARGB32 }

    public class Texture2D : Texture
    {
        Color[] pixels;
        public Texture2D(int width, int height) { this.width = width; this.height = height; pixels = new Color[width * height]; }
        public Texture2D(int width, int height, TextureFormat format, bool mipChain) : this(width, height) { }
        public void ReadPixels(Rect source, int destX, int destY) { }
        public void Apply() { }
        public Color GetPixel(int x, int y) { return pixels[y * width + x]; }
        public void SetPixel(int x, int y, Color c) { pixels[y * width + x] = c; }
        public byte[] EncodeToPNG() { return new byte[0]; }
        public bool LoadImage(byte[] data) { return true; }
    }

    public class RenderTexture : Texture
    {
        public RenderTexture(int width, int height, int depth) { this.width = width; this.height = height; }
        public static RenderTexture active { get; set; }
    }

    public class Sprite : Object
    {
        public Texture2D texture { get; set; } = new Texture2D(4, 4);
        public Rect rect { get { return new Rect(0, 0, texture.width, texture.height); } }
        public Bounds bounds { get { return new Bounds(Vector3.zero, new Vector3(texture.width / 100f, texture.height / 100f, 0)); } }
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) { return new Sprite { texture = texture }; }
    }

    public class Material : Object
    {
        public Color color { get; set; } = Color.white;
        public Texture mainTexture { get; set; }
        public Vector2 mainTextureOffset { get; set; }
    }

    public class AudioClip : Object
    {
        public float length { get { return 1f; } }
    }

    public class Shader : Object
    {
        public static Shader Find(string name) { return new Shader { name = name }; }
    }
}
