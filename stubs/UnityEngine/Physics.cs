// Stand-in for Unity's colliders, collisions and joints: plain components and values, no physics.
namespace UnityEngine
{
    public class Collider : Component
    {
        public bool enabled { get; set; } = true;
        public bool isTrigger { get; set; }
        /// <summary>
        /// Here the bounds are a zero-size box at the transform's position; Unity's cover the
        /// collider's actual shape.
        /// </summary>
        public Bounds bounds => new Bounds(transform.position, Vector3.zero);
    }
    public class Collider2D : Behaviour
    {
        public bool isTrigger { get; set; }
        public Vector2 offset { get; set; }
        /// <summary>
        /// A zero-size box at the offset position, unlike Unity, whose bounds span the collider's
        /// shape.
        /// </summary>
        public virtual Bounds bounds => new Bounds(transform.position + (Vector3)offset, Vector3.zero);
        /// <summary>Fills results with the other active colliders whose bounds meet this one's; gives how many.</summary>
        public int OverlapCollider(ContactFilter2D filter, Collider2D[] results)
        {
            // The filter argument is ignored here; Unity uses it to limit which colliders are
            // reported.
            var n = 0;
            foreach (var c in FindObjectsOfType<Collider2D>())
                if (n < results.Length && c != this && c.isActiveAndEnabled && c.bounds.Intersects(bounds)) results[n++] = c;
            return n;
        }
    }
    public class Rigidbody : Component
    {
        public Vector3 velocity { get; set; }
        public bool isKinematic { get; set; }
        public bool useGravity { get; set; } = true;
        public Vector3 position { get => transform.position; set => transform.position = value; }
        // Mass 1: Force and Acceleration act over one fixed step, Impulse and VelocityChange at once.
        public void AddForce(Vector3 force, ForceMode mode = ForceMode.Force) => velocity += mode == ForceMode.Force || mode == ForceMode.Acceleration ? force * Time.fixedDeltaTime : force;
    }
    public enum ForceMode { Force = 0, Impulse = 1, VelocityChange = 2, Acceleration = 5 }
    public static class Physics
    {
        public static Vector3 gravity { get; set; } = new Vector3(0, -9.81f, 0);
    }
    public class Rigidbody2D : Component
    {
        public Vector2 velocity { get; set; }
        public float angularVelocity { get; set; }
        public float gravityScale { get; set; } = 1f;
        /// <summary>
        /// isKinematic and bodyType are kept apart here; in Unity, setting isKinematic changes
        /// bodyType as well.
        /// </summary>
        public bool isKinematic { get; set; }
        public RigidbodyType2D bodyType { get; set; }
        public bool simulated { get; set; } = true;
        public Vector2 position { get => transform.position; set => transform.position = value; }
        public float rotation { get => transform.eulerAngles.z; set => transform.eulerAngles = new Vector3(0, 0, value); }
        /// <summary>
        /// Mass is taken as 1 here; Unity divides the force by the body's mass.
        /// </summary>
        public void AddForce(Vector2 force, ForceMode2D mode = ForceMode2D.Force) => velocity += mode == ForceMode2D.Impulse ? force : force * Time.fixedDeltaTime;
        public void AddTorque(float torque, ForceMode2D mode = ForceMode2D.Force) => angularVelocity += mode == ForceMode2D.Impulse ? torque : torque * Time.fixedDeltaTime;
        public void Sleep() { velocity = Vector2.zero; angularVelocity = 0f; }
    }
    public class Collision
    {
        public Collider collider { get; set; }
        public GameObject gameObject => collider?.gameObject;
        public Transform transform => collider?.transform;
    }
    public class Collision2D
    {
        public Collider2D collider { get; set; }
        public GameObject gameObject => collider?.gameObject;
        public Transform transform => collider?.transform;
        public ContactPoint2D[] contacts { get; set; } = new ContactPoint2D[0];
    }
    public class Joint2D : Behaviour { }
}
