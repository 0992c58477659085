// Stand-in for the Unity engine (not Unity's code): a plain die physics. A thrown body flies up, falls back under gravity
// and rests at the height it was thrown from, turned to whole quarter turns; trigger boxes report the colliders inside.
using System.Linq;

namespace UnityEngine
{
    /// <summary>A body of unit mass.</summary>
    public class Rigidbody : Component
    {
        public Vector3 velocity;
        Vector3 force, spin, turned;
        Quaternion start;
        float restHeight;
        bool flying;

        public void AddForce(Vector3 f) => force += f;

        /// <summary>The body turns at this rate, in degrees a second, while it flies.</summary>
        public void AddTorque(float x, float y, float z) => spin += new Vector3(x, y, z);

        internal void Step(float dt)
        {
            if (force != Vector3.zero)
            {
                if (!flying)
                {
                    flying = true;
                    restHeight = transform.position.y;
                    start = transform.rotation;
                    turned = Vector3.zero;
                }
                velocity += force * dt;
                force = Vector3.zero;
            }
            if (!flying) return;
            velocity += new Vector3(0, -9.81f * dt, 0);
            transform.position += velocity * dt;
            turned += spin * dt;
            transform.rotation = start * Quaternion.Euler(turned.x, turned.y, turned.z);
            if (velocity.y >= 0 || transform.position.y > restHeight) return;
            flying = false;
            velocity = spin = Vector3.zero;
            var p = transform.position;
            transform.position = new Vector3(p.x, restHeight, p.z);
            transform.rotation = start * Quaternion.Euler(Snap(turned.x), Snap(turned.y), Snap(turned.z));
            foreach (var other in Engine.Live<Collider>().Where(c => !c.isTrigger && c.transform.root != transform.root))
                foreach (var b in gameObject.components.OfType<MonoBehaviour>().ToList())
                    Engine.Send(b, "OnCollisionEnter", new Collision(other.gameObject));
        }

        static float Snap(float degrees) => System.MathF.Round(degrees / 90f) * 90f;
    }

    public class Collider : Component
    {
        public bool isTrigger;
        /// <summary>The box around the collider's position that a trigger watches.</summary>
        public Vector3 size = new Vector3(1, 1, 1);

        internal bool Holds(Vector3 point)
        {
            var d = point - transform.position;
            return System.Math.Abs(d.x) <= size.x / 2 && System.Math.Abs(d.y) <= size.y / 2 && System.Math.Abs(d.z) <= size.z / 2;
        }
    }

    public class Collision
    {
        internal Collision(GameObject other) => gameObject = other;
        public GameObject gameObject { get; }
    }

    static class Physics
    {
        internal static void Step(float dt)
        {
            foreach (var body in Engine.Live<Rigidbody>()) body.Step(dt);
            var colliders = Engine.Live<Collider>();
            foreach (var trigger in colliders.Where(c => c.isTrigger))
                foreach (var other in colliders.Where(c => !c.isTrigger && trigger.Holds(c.transform.position)))
                    foreach (var b in trigger.gameObject.components.OfType<MonoBehaviour>().ToList())
                        Engine.Send(b, "OnTriggerStay", other);
        }
    }
}
