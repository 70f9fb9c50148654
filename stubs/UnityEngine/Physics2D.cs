// Stand-in for the Unity engine, not the engine itself: bodies and boxes for the plain physics
// step in Engine.cs.
using System;

namespace UnityEngine
{
    public enum ForceMode2D
    {
        Force
    }

    public class Rigidbody2D : Component
    {
        public float mass = 1f;
        public float drag;
        public Vector2 velocity;

        // A force acts for one frame: velocity grows by force / mass × deltaTime.
        public void AddForce(Vector2 force, ForceMode2D mode = ForceMode2D.Force)
        {
            velocity += force / mass * Time.deltaTime;
        }
    }

    public abstract class Collider2D : Component
    {
        public bool isTrigger;

        // The collider's box in the world: its lower left and upper right corners.
        internal abstract (Vector2 min, Vector2 max) Box();

        internal bool Overlaps(Collider2D other)
        {
            (Vector2 min, Vector2 max) a = Box(), b = other.Box();
            return a.min.x < b.max.x && b.min.x < a.max.x && a.min.y < b.max.y && b.min.y < a.max.y;
        }
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 center;
        public Vector2 size = new Vector2(1f, 1f);

        // From the object's position and scale; the rotation is left out.
        internal override (Vector2 min, Vector2 max) Box()
        {
            Vector3 scale = transform.localScale;
            Vector2 middle = (Vector2)transform.position + new Vector2(center.x * scale.x, center.y * scale.y);
            Vector2 half = new Vector2(Math.Abs(size.x * scale.x), Math.Abs(size.y * scale.y)) / 2f;
            return (middle - half, middle + half);
        }
    }

    // What a collider is told of the other side of a contact.
    public class Collision2D
    {
        public Collision2D(Collider2D collider)
        {
            this.collider = collider;
        }

        public Collider2D collider { get; }
        public GameObject gameObject => collider.gameObject;
        public Transform transform => collider.transform;
    }
}
