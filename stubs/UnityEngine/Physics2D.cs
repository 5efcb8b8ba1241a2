// Stand-in for Unity's 2D physics: bodies fall and move, boxes meet, and a body that meets a collider
// without a body bounces off it. Only what the game's scripts use.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Rigidbody2D : Component
    {
        Vector2 v;
        internal bool sleeping;

        public bool isKinematic;
        public float gravityScale = 1;

        public Vector2 velocity
        {
            get => v;
            set { v = value; sleeping = false; }
        }

        public void Sleep() => sleeping = true;
    }

    public class Collider2D : Behaviour
    {
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1, 1);
    }

    public struct ContactPoint2D
    {
        public Vector2 normal;
    }

    public class Collision2D
    {
        public GameObject gameObject;
        public Collider2D collider;
        public ContactPoint2D[] contacts;
    }

    public static class Physics2D
    {
        public static Vector2 gravity = new Vector2(0, -9.81f);
        static readonly HashSet<(int, int)> ignoredLayers = new HashSet<(int, int)>();
        static readonly HashSet<(int, int)> ignoredPairs = new HashSet<(int, int)>();
        internal static HashSet<(int, int)> touching = new HashSet<(int, int)>();

        static (int, int) Key(int a, int b) => a < b ? (a, b) : (b, a);

        public static void IgnoreLayerCollision(int layer1, int layer2, bool ignore = true)
        {
            if (ignore)
                ignoredLayers.Add(Key(layer1, layer2));
            else
                ignoredLayers.Remove(Key(layer1, layer2));
        }

        /// <summary>
        /// Unity's overload takes an ignore flag that can undo this; here a pair, once ignored,
        /// stays ignored until Reset.
        /// </summary>
        public static void IgnoreCollision(Collider2D collider1, Collider2D collider2) => ignoredPairs.Add(Key(collider1.id, collider2.id));

        internal static void Reset()
        {
            gravity = new Vector2(0, -9.81f);
            ignoredLayers.Clear();
            ignoredPairs.Clear();
            touching.Clear();
        }

        internal static void Simulate(float step)
        {
            var live = Host.Live();
            foreach (var body in live.Select(o => o.GetComponent<Rigidbody2D>()).Where(b => b != null && !b.isKinematic && !b.sleeping))
            {
                body.velocity += gravity * body.gravityScale * step;
                body.transform.position += (Vector3)(body.velocity * step);
            }
            var boxes = live.SelectMany(o => o.components.OfType<BoxCollider2D>()).Where(c => c.enabled).ToList();
            var moves = boxes.Select(Moves).ToList();
            var now = new HashSet<(int, int)>();
            var enters = new List<(BoxCollider2D, BoxCollider2D, Vector2)>();
            for (int i = 0; i < boxes.Count; i++)
                for (int j = i + 1; j < boxes.Count; j++)
                {
                    BoxCollider2D a = boxes[i], b = boxes[j];
                    var key = Key(a.id, b.id);
                    if (!(moves[i] || moves[j]) || ignoredLayers.Contains(Key(a.gameObject.layer, b.gameObject.layer)) || ignoredPairs.Contains(key))
                        continue;
                    Vector2 pa = a.transform.position, pb = b.transform.position, d = pa - pb;
                    float ox = (Half(a).x + Half(b).x) - Math.Abs(d.x), oy = (Half(a).y + Half(b).y) - Math.Abs(d.y);
                    if (ox <= 0 || oy <= 0)
                        continue;
                    now.Add(key);
                    if (touching.Contains(key))
                        continue;
                    // The unit axis of least overlap, pointing from b toward a.
                    var normal = ox < oy ? new Vector2(d.x < 0 ? -1 : 1, 0) : new Vector2(0, d.y < 0 ? -1 : 1);
                    enters.Add((a, b, normal));
                    Bounce(a, b, normal, ox < oy ? ox : oy);
                    Bounce(b, a, normal * -1, ox < oy ? ox : oy);
                }
            touching = now;
            foreach (var (a, b, normal) in enters)
            {
                Tell(a, b, normal);
                Tell(b, a, normal * -1);
            }
        }

        static bool Moves(Collider2D c)
        {
            var body = c.GetComponent<Rigidbody2D>();
            return body != null && !body.isKinematic;
        }

        /// <summary>
        /// Only scale is used: rotation and the collider offset Unity applies are left out, so
        /// every box is axis-aligned around its transform position.
        /// </summary>
        static Vector2 Half(BoxCollider2D c) =>
            new Vector2(c.size.x * Math.Abs(c.transform.localScale.x) / 2, c.size.y * Math.Abs(c.transform.localScale.y) / 2);

        // A body meeting a collider without a body is pushed out and its velocity along the normal
        // reversed.
        static void Bounce(Collider2D self, Collider2D other, Vector2 normal, float overlap)
        {
            // Unity separates two moving bodies, and bounces only with PhysicsMaterial2D
            // bounciness, which defaults to zero. This stub never separates two bodies and always
            // reverses the full velocity along the normal.
            if (!Moves(self) || other.GetComponent<Rigidbody2D>() != null)
                return;
            var body = self.GetComponent<Rigidbody2D>();
            self.transform.position += (Vector3)(normal * overlap);
            float along = body.velocity.x * normal.x + body.velocity.y * normal.y;
            if (along < 0)
                body.velocity -= normal * (2 * along);
        }

        static void Tell(Collider2D self, Collider2D other, Vector2 normal)
        {
            if (!self.gameObject.inScene || !other.gameObject.inScene)
                return;
            var collision = new Collision2D { gameObject = other.gameObject, collider = other, contacts = new[] { new ContactPoint2D { normal = normal } } };
            foreach (var m in self.gameObject.components.OfType<MonoBehaviour>().ToList())
                Host.Send(m, "OnCollisionEnter2D", collision);
        }
    }
}
