// Stand-in for the Unity engine's physics (UnityEngine): colliders by world bounds, Rigidbody as a holder
// of its settings and velocity (no gravity or collision response), overlap messages each fixed step,
// Physics.Raycast against collider bounds, and Camera rays.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    /// <summary>
    /// Simulate tests every pair of enabled colliders on active objects by their world-space
    /// bounds. It skips pairs with no rigidbody, pairs on the same body, and solid pairs where
    /// neither body is dynamic. It then compares the overlapping pairs with the previous set to
    /// send Enter, Stay or Exit messages to both objects and to an attached body's own object. Exit
    /// is sent only while both colliders are still live. Raycast uses the same bounds.
    /// </summary>
    [Flags]
    public enum RigidbodyConstraints
    {
        None = 0, FreezePositionX = 2, FreezePositionY = 4, FreezePositionZ = 8, FreezeRotationX = 16, FreezeRotationY = 32, FreezeRotationZ = 64,
        FreezePosition = 14, FreezeRotation = 112, FreezeAll = 126
    }

    public class Rigidbody : Component
    {
        public bool isKinematic;
        public RigidbodyConstraints constraints;
        public Vector3 velocity;
        bool sleeping;

        /// <summary>A force over one fixed step, on a body of mass 1.</summary>
        public void AddForce(Vector3 force)
        {
            if (isKinematic) { return; }
            sleeping = false;
            velocity += force * Time.fixedDeltaTime;
        }
        public void AddForce(float x, float y, float z) { AddForce(new Vector3(x, y, z)); }
        public void WakeUp() { sleeping = false; }
        public void Sleep() { sleeping = true; }
        public bool IsSleeping() { return sleeping; }
    }

    public struct Bounds
    {
        public Vector3 min, max;
        public Vector3 center { get { return (min + max) * 0.5f; } }
        public Vector3 size { get { return max - min; } }
        public bool Intersects(Bounds o) { return min.x <= o.max.x && max.x >= o.min.x && min.y <= o.max.y && max.y >= o.min.y && min.z <= o.max.z && max.z >= o.min.z; }
    }

    public abstract class Collider : Component
    {
        public bool enabled = true;
        public bool isTrigger;
        public Rigidbody attachedRigidbody { get { return GetComponentInParent<Rigidbody>(); } }
        public abstract Bounds bounds { get; }

        protected Bounds Box(Vector3 center, Vector3 half)
        {
            Bounds b = new Bounds { min = new Vector3(float.MaxValue, float.MaxValue, float.MaxValue), max = new Vector3(float.MinValue, float.MinValue, float.MinValue) };
            for (int i = 0; i < 8; i++)
            {
                Vector3 corner = new Vector3((i & 1) == 0 ? -half.x : half.x, (i & 2) == 0 ? -half.y : half.y, (i & 4) == 0 ? -half.z : half.z);
                Vector3 p = transform.TransformPoint(center + corner);
                b.min = new Vector3(Math.Min(b.min.x, p.x), Math.Min(b.min.y, p.y), Math.Min(b.min.z, p.z));
                b.max = new Vector3(Math.Max(b.max.x, p.x), Math.Max(b.max.y, p.y), Math.Max(b.max.z, p.z));
            }
            return b;
        }
    }

    public class BoxCollider : Collider
    {
        public Vector3 center = Vector3.zero;
        public Vector3 size = Vector3.one;
        public override Bounds bounds { get { return Box(center, size * 0.5f); } }
    }

    public class SphereCollider : Collider
    {
        public Vector3 center = Vector3.zero;
        public float radius = 0.5f;
        public override Bounds bounds
        {
            get
            {
                Vector3 s = transform.lossyScale, c = transform.TransformPoint(center);
                float r = radius * Math.Max(Math.Abs(s.x), Math.Max(Math.Abs(s.y), Math.Abs(s.z)));
                return new Bounds { min = c - Vector3.one * r, max = c + Vector3.one * r };
            }
        }
    }

    public class Collision
    {
        public Collider collider { get; internal set; }
        public Rigidbody rigidbody { get { return collider.attachedRigidbody; } }
        public GameObject gameObject { get { Rigidbody r = rigidbody; return r != null ? r.gameObject : collider.gameObject; } }
        public Transform transform { get { return gameObject.transform; } }
    }

    public static class Physics
    {
        internal static void Simulate(HashSet<(Collider, Collider)> contacts)
        {
            List<Collider> live = Host.SceneObjects().Where(g => g.activeInHierarchy).SelectMany(g => g.GetComponents<Collider>()).Where(c => c.enabled).ToList();
            HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < live.Count; i++)
            {
                for (int j = i + 1; j < live.Count; j++)
                {
                    Collider a = live[i], b = live[j];
                    Rigidbody ra = a.attachedRigidbody, rb = b.attachedRigidbody;
                    if (ra == null && rb == null || ra != null && ra == rb) { continue; }
                    bool trigger = a.isTrigger || b.isTrigger;
                    if (!trigger && (ra == null || ra.isKinematic) && (rb == null || rb.isKinematic)) { continue; }
                    if (a.bounds.Intersects(b.bounds)) { now.Add((a, b)); }
                }
            }
            foreach ((Collider, Collider) p in now)
            {
                Message(p, contacts.Contains(p) || contacts.Contains((p.Item2, p.Item1)) ? "Stay" : "Enter");
            }
            foreach ((Collider, Collider) p in contacts.ToList())
            {
                if (now.Contains(p) || now.Contains((p.Item2, p.Item1))) { continue; }
                if (p.Item1 != null && p.Item2 != null && Live(p.Item1) && Live(p.Item2)) { Message(p, "Exit"); }
            }
            contacts.Clear();
            contacts.UnionWith(now);
        }

        static bool Live(Collider c) { return c.enabled && c.gameObject.activeInHierarchy; }

        static void Message((Collider, Collider) p, string phase)
        {
            bool trigger = p.Item1.isTrigger || p.Item2.isTrigger;
            Deliver(p.Item1, p.Item2, trigger, phase);
            Deliver(p.Item2, p.Item1, trigger, phase);
        }

        static void Deliver(Collider self, Collider other, bool trigger, string phase)
        {
            if (self == null || other == null) { return; }
            string name = (trigger ? "OnTrigger" : "OnCollision") + phase;
            object arg = trigger ? (object)other : new Collision { collider = other };
            Host.SendToObject(self.gameObject, name, arg, false);
            Rigidbody body = self.attachedRigidbody;
            if (body != null && body.gameObject != self.gameObject) { Host.SendToObject(body.gameObject, name, arg, false); }
        }

        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance, int layerMask)
        {
            hitInfo = new RaycastHit();
            float best = maxDistance;
            bool found = false;
            // Every collider is hit at its axis-aligned world bounds, so a sphere or a rotated box
            // is hit at its box corners rather than its real surface. A ray that starts inside a
            // box hits it at distance 0, whereas Unity ignores colliders that contain the ray's
            // origin.
            foreach (Collider c in Host.SceneObjects().Where(g => g.activeInHierarchy && (layerMask & (1 << g.layer)) != 0).SelectMany(g => g.GetComponents<Collider>()).Where(c => c.enabled))
            {
                float d;
                if (Slab(ray, c.bounds, out d) && d <= best)
                {
                    best = d;
                    found = true;
                    hitInfo = new RaycastHit { point = ray.GetPoint(d), distance = d, collider = c };
                }
            }
            return found;
        }

        /// <summary>
        /// ~0 includes every layer, whereas Unity's default mask leaves out the Ignore Raycast
        /// layer.
        /// </summary>
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance) { return Raycast(ray, out hitInfo, maxDistance, ~0); }
        public static bool Raycast(Ray ray, out RaycastHit hitInfo) { return Raycast(ray, out hitInfo, Mathf.Infinity, ~0); }

        static bool Slab(Ray ray, Bounds b, out float distance)
        {
            float tmin = 0f, tmax = float.MaxValue;
            float[] o = { ray.origin.x, ray.origin.y, ray.origin.z }, d = { ray.direction.x, ray.direction.y, ray.direction.z };
            float[] lo = { b.min.x, b.min.y, b.min.z }, hi = { b.max.x, b.max.y, b.max.z };
            distance = 0;
            for (int i = 0; i < 3; i++)
            {
                if (Math.Abs(d[i]) < 1e-8f)
                {
                    if (o[i] < lo[i] || o[i] > hi[i]) { return false; }
                    continue;
                }
                float t1 = (lo[i] - o[i]) / d[i], t2 = (hi[i] - o[i]) / d[i];
                tmin = Math.Max(tmin, Math.Min(t1, t2));
                tmax = Math.Min(tmax, Math.Max(t1, t2));
                if (tmin > tmax) { return false; }
            }
            distance = tmin;
            return true;
        }
    }

    public class Camera : Behaviour
    {
        public float fieldOfView = 60f;

        public static Camera main
        {
            get { return Host.SceneObjects().Where(g => g.tag == "MainCamera" && g.activeInHierarchy).Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled); }
        }

        public Ray ScreenPointToRay(Vector3 pos)
        {
            float tan = Mathf.Sin(fieldOfView * 0.5f * Mathf.Deg2Rad) / Mathf.Cos(fieldOfView * 0.5f * Mathf.Deg2Rad);
            float nx = (pos.x / Screen.width * 2f - 1f) * tan * Screen.width / Screen.height, ny = (pos.y / Screen.height * 2f - 1f) * tan;
            // The ray starts at the camera position, not on the near clip plane as in Unity.
            return new Ray(transform.position, transform.rotation * new Vector3(nx, ny, 1f));
        }
    }
}
