// Stand-in for the Unity engine, not the engine itself: the host's two calls, a new empty scene and
// one frame. Its physics is the plain part that the game rests on: gravity, drag, landing on solid
// boxes, and the messages sent when two boxes start or stop overlapping.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class Engine
    {
        const float gravity = 9.81f;
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Object> destroyed = new List<Object>();
        static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();

        public static void NewScene()
        {
            objects.Clear();
            destroyed.Clear();
            touching.Clear();
            Input.held.Clear();
            Time.timeScale = 1f;
        }

        // One frame with these keys held: Start where not yet called, the physics step, Update,
        // then the objects destroyed in the frame leave the scene.
        public static void Frame(params KeyCode[] keys)
        {
            Input.NextFrame(keys);
            foreach (MonoBehaviour behaviour in Active<MonoBehaviour>().Where(b => !b.started))
            {
                behaviour.started = true;
                behaviour.Call("Start");
            }
            if (Time.timeScale > 0f)
            {
                MoveBodies();
                SendContacts();
            }
            foreach (MonoBehaviour behaviour in Active<MonoBehaviour>())
            {
                behaviour.Call("Update");
            }
            objects.RemoveAll(o => Destroyed(o.transform));
            destroyed.Clear();
        }

        static List<T> Active<T>() => objects.Where(o => o.activeSelf).SelectMany(o => o.components.OfType<T>()).ToList();

        static Transform Root(Transform t) => t.parent == null ? t : Root(t.parent);
        // A child leaves the scene with its parent.
        static bool Destroyed(Transform t) => t != null && (destroyed.Contains(t.gameObject) || Destroyed(t.parent));

        // A falling body that overlaps a solid box, with its centre above that box's top, is set on
        // the top; resting there it stops falling and loses its sideways speed.
        static void MoveBodies()
        {
            float dt = Time.deltaTime;
            List<Collider2D> solid = Active<Collider2D>().Where(c => !c.isTrigger && c.GetComponent<Rigidbody2D>() == null).ToList();
            foreach (Rigidbody2D body in Active<Rigidbody2D>())
            {
                Vector2 velocity = body.velocity;
                velocity.y -= gravity * dt;
                velocity = velocity / (1f + body.drag * dt);
                body.transform.position += (Vector3)(velocity * dt);
                Collider2D own = body.GetComponent<Collider2D>();
                foreach (Collider2D ground in solid)
                {
                    (Vector2 min, Vector2 max) box = own.Box(), top = ground.Box();
                    if (velocity.y < 0f && own.Overlaps(ground) && (box.min.y + box.max.y) / 2f > top.max.y)
                    {
                        body.transform.position += new Vector3(0f, top.max.y - box.min.y, 0f);
                        velocity = new Vector2(0f, 0f);
                    }
                }
                body.velocity = velocity;
            }
        }

        // Compares the boxes of every two colliders whose objects are not in one hierarchy.
        static void SendContacts()
        {
            List<Collider2D> colliders = Active<Collider2D>();
            HashSet<(Collider2D, Collider2D)> now = new HashSet<(Collider2D, Collider2D)>();
            for (int i = 0; i < colliders.Count; i++)
            {
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    if (Root(colliders[i].transform) != Root(colliders[j].transform) && colliders[i].Overlaps(colliders[j]))
                    {
                        now.Add((colliders[i], colliders[j]));
                    }
                }
            }
            foreach ((Collider2D a, Collider2D b) in now.Except(touching))
            {
                Send(a, b, "Enter");
            }
            foreach ((Collider2D a, Collider2D b) in touching.Except(now))
            {
                Send(a, b, "Exit");
            }
            touching = now;
        }

        static void Send(Collider2D a, Collider2D b, string change)
        {
            if (a.isTrigger || b.isTrigger)
            {
                a.gameObject.SendMessage("OnTrigger" + change + "2D", b);
                b.gameObject.SendMessage("OnTrigger" + change + "2D", a);
            }
            else
            {
                a.gameObject.SendMessage("OnCollision" + change + "2D", new Collision2D(b));
                b.gameObject.SendMessage("OnCollision" + change + "2D", new Collision2D(a));
            }
        }
    }
}

namespace UnityEngine.SceneManagement
{
    // Only so that the scripts' using of this namespace compiles; the game loads no scene.
    public static class SceneManager
    {
    }
}
