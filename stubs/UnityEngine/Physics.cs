// Stand-in for the Unity engine: rigidbodies moved by their velocity, box colliders and the
// ray test. There is no physics engine; the host delivers collisions and triggers.
using System;

namespace UnityEngine
{
    public class Rigidbody : Component
    {
        public Vector3 velocity { get; set; }
        public float drag { get; set; }

        public void AddForce(Vector3 force)
        {
            velocity += force * Time.deltaTime;
        }

        internal void Simulate(float dt)
        {
            velocity = velocity * (1f / (1f + drag * dt));
            transform.position += velocity * dt;
        }
    }

    public class Collider : Component
    {
        public bool isTrigger { get; set; }
    }

    public class BoxCollider : Collider
    {
        public Vector3 size { get; set; } = new Vector3(1f, 1f, 1f);
    }

    public struct LayerMask
    {
        public int value;

        public static implicit operator int(LayerMask mask) { return mask.value; }
        public static implicit operator LayerMask(int value) { return new LayerMask { value = value }; }
    }

    public struct RaycastHit
    {
        public Vector3 point { get; internal set; }
    }

    public struct ContactPoint
    {
        public Vector3 point { get; internal set; }
    }

    public class Collision
    {
        public Collision(GameObject other, Vector3 point)
        {
            gameObject = other;
            contacts = new[] { new ContactPoint { point = point } };
        }

        public GameObject gameObject { get; }
        public Transform transform => gameObject.transform;
        public ContactPoint[] contacts { get; }
    }

    public static class Physics
    {
        /// <summary>
        /// Only BoxCollider components are tested, each as a box aligned to the world axes that
        /// ignores rotation and scale, while Unity tests every collider shape in its true pose.
        /// </summary>
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask)
        {
            hitInfo = new RaycastHit();
            var dir = direction.normalized;
            float best = maxDistance;
            bool hit = false;
            foreach (var go in Engine.Objects())
            {
                if (!go.activeInHierarchy || (layerMask & (1 << go.layer)) == 0) continue;
                foreach (var c in go.components)
                {
                    if (!(c is BoxCollider box)) continue;
                    var lo = go.transform.position - box.size / 2f;
                    var hi = go.transform.position + box.size / 2f;
                    if (Slab(origin, dir, lo, hi, out float t) && t <= best)
                    {
                        best = t;
                        hit = true;
                        hitInfo = new RaycastHit { point = origin + dir * t };
                    }
                }
            }
            return hit;
        }

        private static bool Slab(Vector3 o, Vector3 d, Vector3 lo, Vector3 hi, out float t)
        {
            float near = 0f, far = float.MaxValue;
            float[] os = { o.x, o.y, o.z }, ds = { d.x, d.y, d.z }, los = { lo.x, lo.y, lo.z }, his = { hi.x, hi.y, hi.z };
            for (int i = 0; i < 3; i++)
            {
                if (Math.Abs(ds[i]) < 1e-8f)
                {
                    if (os[i] < los[i] || os[i] > his[i]) { t = 0f; return false; }
                    continue;
                }
                float t1 = (los[i] - os[i]) / ds[i], t2 = (his[i] - os[i]) / ds[i];
                near = Math.Max(near, Math.Min(t1, t2));
                far = Math.Min(far, Math.Max(t1, t2));
            }
            // A ray starting inside a box hits it at distance 0 here, whereas Unity's Raycast does
            // not detect colliders that contain its origin.
            t = near;
            return near <= far;
        }
    }
}
