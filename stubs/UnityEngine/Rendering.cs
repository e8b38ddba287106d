// Stand-in for the Unity engine's rendering, camera and audio components: they hold state and draw or play nothing.
namespace UnityEngine
{
    public class Renderer : Component
    {
        public bool enabled { get; set; } = true;
        /// <summary>
        /// Bounds here are the transform's position and world scale, not the extent of the drawn
        /// sprite or mesh that Unity reports.
        /// </summary>
        public Bounds bounds { get { return new Bounds(transform.position, transform.lossyScale); } }
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite { get; set; }
        public Color color { get; set; } = Color.white;
    }

    public class Camera : Behaviour
    {
        public static Camera main { get { return Object.FindObjectsOfType<Camera>().FirstOrDefaultTagged(); } }
        public bool orthographic { get; set; } = true;
        public float orthographicSize { get; set; } = 5f;
        public float aspect { get { return (float)Screen.width / Screen.height; } }
        public int cullingMask { get; set; } = -1;
        public RenderTexture targetTexture { get; set; }
        public void Render() { }

        /// <summary>
        /// Assumes an unrotated orthographic camera; Unity also applies the camera's rotation and
        /// perspective.
        /// </summary>
        public Vector3 ViewportToWorldPoint(Vector3 v)
        {
            Vector3 p = transform.position;
            return new Vector3(p.x + (v.x - 0.5f) * 2f * orthographicSize * aspect, p.y + (v.y - 0.5f) * 2f * orthographicSize, v.z + p.z);
        }
        public Vector3 WorldToViewportPoint(Vector3 w)
        {
            Vector3 p = transform.position;
            return new Vector3((w.x - p.x) / (2f * orthographicSize * aspect) + 0.5f, (w.y - p.y) / (2f * orthographicSize) + 0.5f, w.z - p.z);
        }
        public Vector3 WorldToScreenPoint(Vector3 w)
        {
            Vector3 v = WorldToViewportPoint(w);
            return new Vector3(v.x * Screen.width, v.y * Screen.height, v.z);
        }
    }

    static class CameraLookup
    {
        public static Camera FirstOrDefaultTagged(this Camera[] cameras)
        {
            foreach (Camera c in cameras) if (c.CompareTag("MainCamera") && c.enabled) return c;
            return null;
        }
    }

    public class AudioSource : Behaviour
    {
        public void Play() { }
    }
}

namespace UnityEngine
{
    public class ParticleSystem : Component
    {
        public struct Particle
        {
            public Vector3 position { get; set; }
        }

        readonly System.Collections.Generic.List<Particle> particles = new System.Collections.Generic.List<Particle>();
        public bool isPlaying { get; private set; }
        public int maxParticles { get; set; } = 1000;
        public float startRotation { get; set; }
        /// <summary>
        /// Play only sets isPlaying and nothing is ever emitted, unlike Unity, so the particles are
        /// only those SetParticles stored.
        /// </summary>
        public void Play() { isPlaying = true; }
        public void Play(bool withChildren) { isPlaying = true; }
        public void Stop(bool withChildren) { isPlaying = false; }
        public void Clear() { particles.Clear(); }
        public int GetParticles(Particle[] buffer)
        {
            int n = System.Math.Min(buffer.Length, particles.Count);
            particles.CopyTo(0, buffer, 0, n);
            return n;
        }
        public void SetParticles(Particle[] buffer, int size)
        {
            particles.Clear();
            for (int i = 0; i < size; i++) particles.Add(buffer[i]);
        }
    }
}
