// A stand-in for Unity's engine API, written for this project: the 2D physics components. The
// step that moves bodies and sends collision and trigger messages is in Engine.
namespace UnityEngine
{
    public class Rigidbody2D : Component
    {
        public Vector2 velocity { get; set; }

        public float rotation
        {
            get => transform.angle;
            set => transform.angle = value;
        }
    }

    /// <summary>
    /// A box of size times its object's scale, centred on the object. Unity declares size on
    /// BoxCollider2D and CapsuleCollider2D; here both take it from this base.
    /// </summary>
    public class Collider2D : Component
    {
        public Vector2 size { get; set; } = Vector2.one;
        public bool isTrigger { get; set; }
        public PhysicsMaterial2D sharedMaterial { get; set; }
    }

    public class BoxCollider2D : Collider2D
    {
    }

    public class CapsuleCollider2D : Collider2D
    {
    }

    public class Collision2D
    {
        public Collider2D collider { get; }

        public Collision2D(Collider2D collider)
        {
            this.collider = collider;
        }
    }

    public class PhysicsMaterial2D : Object
    {
    }
}
