// Stand-in for the Unity engine's assets: art is blank and sized, text assets hold their text.
namespace UnityEngine
{
    public class TextAsset : Object
    {
        readonly string content;
        public TextAsset() : this("") { }
        public TextAsset(string text) { content = text; }
        public string text { get { return content; } }
    }

    public class Texture : Object
    {
        public virtual int width { get; set; }
        public virtual int height { get; set; }
    }

    public enum TextureFormat { Alpha8, RGB24, RGBA32, ARGB32 }

    public class Texture2D : Texture
    {
        public Texture2D(int width, int height) { this.width = width; this.height = height; }
        public Texture2D(int width, int height, TextureFormat format, bool mipChain) : this(width, height) { }
        /// <summary>
        /// No pixels are copied, unlike Unity, where ReadPixels reads the active render target into
        /// the texture.
        /// </summary>
        public void ReadPixels(Rect source, int destX, int destY) { }
        public void Apply() { }
    }

    public class RenderTexture : Texture
    {
        public RenderTexture(int width, int height, int depth) { this.width = width; this.height = height; }
        public static RenderTexture active { get; set; }
    }

    public class Sprite : Object
    {
    }
}
