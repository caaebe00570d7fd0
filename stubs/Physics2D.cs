// Stand-in for the Unity engine's 2D physics: LayerMask, Physics2D, Collider2D, BoxCollider2D,
// Rigidbody2D and Collision2D. Bodies move by their velocity and colliders report when they
// start, go on and stop overlapping; there is no gravity and no collision response. Written for
// this project from the way its scripts call the engine; it is not Unity's code.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public struct LayerMask
    {
        public int value;

        public static implicit operator int(LayerMask mask)
        {
            return mask.value;
        }

        public static implicit operator LayerMask(int value)
        {
            return new LayerMask { value = value };
        }
    }

    public enum ForceMode2D
    {
        Force,
        Impulse
    }

    public class Collider2D : Behaviour
    {
        public bool isTrigger;

        internal virtual Vector2 halfSize
        {
            get { return Vector2.zero; }
        }

        internal bool Live(int mask)
        {
            return enabled && !destroyed && gameObject.activeInHierarchy && (mask & (1 << gameObject.layer)) != 0;
        }

        internal bool Overlaps(Vector2 center, Vector2 half)
        {
            Vector3 p = transform.position;
            return Math.Abs(p.x - center.x) <= halfSize.x + half.x && Math.Abs(p.y - center.y) <= halfSize.y + half.y;
        }

        internal bool Touches(Vector2 center, float radius)
        {
            Vector3 p = transform.position;
            float dx = Math.Max(Math.Abs(center.x - p.x) - halfSize.x, 0f);
            float dy = Math.Max(Math.Abs(center.y - p.y) - halfSize.y, 0f);
            return dx * dx + dy * dy <= radius * radius;
        }
    }

    // A box in world units centred on its transform.
    public class BoxCollider2D : Collider2D
    {
        /// <summary>
        /// The transform's scale is not applied to this size; Unity scales the box with its
        /// transform.
        /// </summary>
        public Vector2 size = new Vector2(1f, 1f);

        internal override Vector2 halfSize
        {
            get { return size / 2f; }
        }
    }

    // Mass 1: an impulse adds the force to the velocity, a force adds force x deltaTime.
    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public bool isKinematic;

        public Vector2 position
        {
            get { return transform.position; }
            set { transform.position = value; }
        }

        public void AddForce(Vector2 force)
        {
            AddForce(force, ForceMode2D.Force);
        }

        /// <summary>
        /// isKinematic is not checked, so a kinematic body still gains velocity; in Unity a force
        /// has no effect on a kinematic body.
        /// </summary>
        public void AddForce(Vector2 force, ForceMode2D mode)
        {
            velocity += mode == ForceMode2D.Impulse ? force : force * Time.deltaTime;
        }
    }

    public class Collision2D
    {
        public GameObject gameObject { get; }

        internal Collision2D(GameObject other)
        {
            gameObject = other;
        }
    }

    public static class Physics2D
    {
        // The first enabled collider on the mask's layers within radius of point, triggers included.
        public static Collider2D OverlapCircle(Vector2 point, float radius, int layerMask)
        {
            foreach (Collider2D c in Colliders(layerMask))
            {
                if (c.Touches(point, radius))
                {
                    return c;
                }
            }
            return null;
        }

        /// <summary>
        /// angle is ignored, so the box is always axis-aligned; Unity rotates the box by angle
        /// degrees.
        /// </summary>
        public static Collider2D[] OverlapBoxAll(Vector2 point, Vector2 size, float angle, int layerMask)
        {
            List<Collider2D> found = new List<Collider2D>();
            foreach (Collider2D c in Colliders(layerMask))
            {
                if (c.Overlaps(point, size / 2f))
                {
                    found.Add(c);
                }
            }
            return found.ToArray();
        }

        static List<Collider2D> Colliders(int layerMask)
        {
            List<Collider2D> found = new List<Collider2D>();
            foreach (GameObject go in Engine.Live())
            {
                foreach (Collider2D c in go.GetComponents<Collider2D>())
                {
                    if (c.Live(layerMask))
                    {
                        found.Add(c);
                    }
                }
            }
            return found;
        }

        // Moves every body by its velocity, then tells overlapping pairs, where at least one has
        // a body, that they started, went on or stopped touching.
        internal static void Simulate(float deltaTime)
        {
            foreach (GameObject go in Engine.Live())
            {
                Rigidbody2D body = go.GetComponent<Rigidbody2D>();
                if (body != null && go.activeInHierarchy)
                {
                    go.transform.position += (Vector3)(body.velocity * deltaTime);
                }
            }

            List<Collider2D> all = Colliders(-1);
            Dictionary<long, Collider2D[]> now = new Dictionary<long, Collider2D[]>();
            for (int i = 0; i < all.Count; i++)
            {
                for (int j = i + 1; j < all.Count; j++)
                {
                    Collider2D a = all[i];
                    Collider2D b = all[j];
                    Rigidbody2D bodyA = a.GetComponentInParent<Rigidbody2D>();
                    Rigidbody2D bodyB = b.GetComponentInParent<Rigidbody2D>();
                    if (ReferenceEquals(a.gameObject, b.gameObject) || ReferenceEquals(bodyA, bodyB) || !a.Overlaps(b.transform.position, b.halfSize))
                    {
                        continue;
                    }
                    long key = ((long)a.id << 32) | (uint)b.id;
                    now[key] = new Collider2D[] { a, b };
                    bool touching = Engine.contacts.ContainsKey(key);
                    // Solid pairs get only OnCollisionEnter2D; Unity also sends OnCollisionStay2D
                    // while they keep touching and OnCollisionExit2D when they part.
                    if (a.isTrigger || b.isTrigger)
                    {
                        string message = touching ? "OnTriggerStay2D" : "OnTriggerEnter2D";
                        Engine.SendTo(a.gameObject, message, b);
                        Engine.SendTo(b.gameObject, message, a);
                    }
                    else if (!touching)
                    {
                        Engine.SendTo(a.gameObject, "OnCollisionEnter2D", new Collision2D(b.gameObject));
                        Engine.SendTo(b.gameObject, "OnCollisionEnter2D", new Collision2D(a.gameObject));
                    }
                }
            }
            foreach (KeyValuePair<long, Collider2D[]> pair in Engine.contacts)
            {
                Collider2D a = pair.Value[0];
                Collider2D b = pair.Value[1];
                if (!now.ContainsKey(pair.Key) && (a.isTrigger || b.isTrigger))
                {
                    Engine.SendTo(a.gameObject, "OnTriggerExit2D", b);
                    Engine.SendTo(b.gameObject, "OnTriggerExit2D", a);
                }
            }
            Engine.contacts.Clear();
            foreach (KeyValuePair<long, Collider2D[]> pair in now)
            {
                Engine.contacts[pair.Key] = pair.Value;
            }
        }
    }
}
