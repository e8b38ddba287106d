// Stand-in for the Unity engine's 2D physics types.
namespace UnityEngine
{
    public enum RigidbodyType2D { Dynamic, Kinematic, Static }
    public enum ForceMode2D { Force, Impulse }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity { get; set; }
        public float angularVelocity { get; set; }
        public float gravityScale { get; set; } = 1f;
        public float mass { get; set; } = 1f;
        public bool isKinematic { get; set; }
        public bool simulated { get; set; } = true;
        public RigidbodyType2D bodyType { get; set; }
        public Vector2 position { get { return transform.position; } set { transform.position = value; } }
        public void AddForce(Vector2 force) { AddForce(force, ForceMode2D.Force); }
        public void AddForce(Vector2 force, ForceMode2D mode)
        {
            velocity += mode == ForceMode2D.Impulse ? force / mass : force / mass * Time.fixedDeltaTime;
        }
        public void MovePosition(Vector2 p) { transform.position = p; }
    }

    public class Collider2D : Behaviour
    {
        public bool isTrigger { get; set; }
        public Vector2 offset { get; set; }
        public Rigidbody2D attachedRigidbody { get { return GetComponentInParent<Rigidbody2D>(); } }
    }

    public class BoxCollider2D : Collider2D { public Vector2 size { get; set; } = Vector2.one; }
    public class CircleCollider2D : Collider2D { public float radius { get; set; } = 0.5f; }
    public class PolygonCollider2D : Collider2D { }
    public class EdgeCollider2D : Collider2D { }

    public class Collision2D
    {
        public Collider2D collider { get; internal set; }
        public Collider2D otherCollider { get; internal set; }
        public Rigidbody2D rigidbody { get { return collider == null ? null : collider.attachedRigidbody; } }
        public GameObject gameObject { get { return collider.gameObject; } }
        public Transform transform { get { return collider.transform; } }
        public Vector2 relativeVelocity { get; internal set; }
    }

    public class ParticleSystem : Component
    {
        public bool isPlaying { get; private set; }
        public void Play() { isPlaying = true; }
        public void Play(bool withChildren) { isPlaying = true; }
        public void Stop() { isPlaying = false; }
        public void Stop(bool withChildren) { isPlaying = false; }
        public void Clear() { }
        public void Emit(int count) { }
    }
}
