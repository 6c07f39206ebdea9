// Stand-in for Unity: Physics2D casts against box colliders by layer mask, LayerMask with its layer table,
// Collider2D and BoxCollider2D. Not the real engine: axis-aligned boxes, no bodies and no contacts.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Casts sweep an axis-aligned box against the BoxCollider2Ds in Engine.colliders that are
    /// enabled, on active objects and in the mask, and return the hits nearest first; layer numbers
    /// come from one fixed name table.
    /// </summary>
    public struct LayerMask
    {
        // The project's layers, by name: one fixed table.
        static readonly string[] names =
        {
            "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI", "Ground", "Wall", "Player", "Platform",
            "Ball", "Interactable", "Hazard", "Enemy", "CameraBounds", "PlayerTrigger",
        };

        public int value;

        public static implicit operator int(LayerMask mask) => mask.value;

        public static implicit operator LayerMask(int value) => new LayerMask { value = value };

        public static int NameToLayer(string layerName) => Array.IndexOf(names, layerName);

        public static int GetMask(params string[] layerNames)
        {
            int mask = 0;
            foreach (string n in layerNames)
            {
                int layer = NameToLayer(n);
                if (layer >= 0) mask |= 1 << layer;
            }
            return mask;
        }
    }

    public class Collider2D : Behaviour
    {
        public Vector2 offset;

        /// <summary>
        /// Zero-sized at the object's position, unlike Unity, which gives the collider's extent.
        /// </summary>
        public virtual Bounds bounds => new Bounds(transform.position, Vector3.zero);
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size;

        public override Bounds bounds
        {
            get
            {
                // Rotation is ignored, so the box keeps its unrotated size, unlike Unity's bounds,
                // which enclose the rotated box.
                Vector3 scale = transform.lossyScale;
                Vector3 center = transform.TransformPoint(offset);
                return new Bounds(center, new Vector3(Math.Abs(size.x * scale.x), Math.Abs(size.y * scale.y), 0f));
            }
        }
    }

    public struct RaycastHit2D
    {
        public Collider2D collider { get; internal set; }
        public Vector2 point { get; internal set; }
        public float distance { get; internal set; }
        public Vector2 normal { get; internal set; }
        public Transform transform => collider != null ? collider.transform : null;

        public static implicit operator bool(RaycastHit2D hit) => hit.collider != null;
    }

    public static class Physics2D
    {
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance = float.PositiveInfinity, int layerMask = -5)
        {
            RaycastHit2D[] hits = Cast(origin, Vector2.zero, direction, distance, layerMask);
            return hits.Length > 0 ? hits[0] : default;
        }

        /// <summary>
        /// The angle is ignored, unlike Unity, which rotates the box.
        /// </summary>
        public static RaycastHit2D[] BoxCastAll(Vector2 origin, Vector2 size, float angle, Vector2 direction, float distance = float.PositiveInfinity, int layerMask = -5) =>
            Cast(origin, size / 2f, direction, distance, layerMask);

        /// <summary>
        /// The circle is swept as a square whose half extents equal the radius.
        /// </summary>
        public static RaycastHit2D[] CircleCastAll(Vector2 origin, float radius, Vector2 direction, float distance = float.PositiveInfinity, int layerMask = -5) =>
            Cast(origin, new Vector2(radius, radius), direction, distance, layerMask);

        // Sweeps a box of these half extents from origin along direction: each collider's box, grown by the
        // half extents, is hit where the ray enters it (distance 0 where the cast starts inside it).
        static RaycastHit2D[] Cast(Vector2 origin, Vector2 half, Vector2 direction, float distance, int layerMask)
        {
            var hits = new List<RaycastHit2D>();
            Vector2 dir = direction.normalized;
            foreach (BoxCollider2D box in Engine.colliders)
            {
                GameObject go = box.gameObject;
                if (!box.enabled || (layerMask & (1 << go.layer)) == 0 || !go.activeInHierarchy) continue;
                {
                    Bounds b = box.bounds;
                    Vector2 min = (Vector2)b.min - half, max = (Vector2)b.max + half;
                    if (!Enter(origin, dir, min, max, out float t, out Vector2 normal) || t > distance) continue;
                    Vector2 at = origin + dir * t;
                    Vector2 point = new Vector2(Mathf.Clamp(at.x, b.min.x, b.max.x), Mathf.Clamp(at.y, b.min.y, b.max.y));
                    hits.Add(new RaycastHit2D { collider = box, distance = t, point = point, normal = normal });
                }
            }
            hits.Sort((a, b) => a.distance.CompareTo(b.distance));
            return hits.ToArray();
        }

        static bool Enter(Vector2 o, Vector2 d, Vector2 min, Vector2 max, out float t, out Vector2 normal)
        {
            t = 0f;
            normal = Vector2.zero;
            if (o.x >= min.x && o.x <= max.x && o.y >= min.y && o.y <= max.y) return true;
            float tMin = float.NegativeInfinity, tMax = float.PositiveInfinity;
            if (!Slab(o.x, d.x, min.x, max.x, ref tMin, ref tMax, out bool xEnter)) return false;
            float xMin = tMin;
            if (!Slab(o.y, d.y, min.y, max.y, ref tMin, ref tMax, out bool yEnter)) return false;
            if (tMax < tMin || tMax < 0f) return false;
            t = Math.Max(0f, tMin);
            normal = tMin == xMin ? new Vector2(-Math.Sign(d.x), 0f) : new Vector2(0f, -Math.Sign(d.y));
            return true;
        }

        static bool Slab(float o, float d, float min, float max, ref float tMin, ref float tMax, out bool entered)
        {
            entered = false;
            if (Math.Abs(d) < 1e-8f) return o >= min && o <= max;
            float a = (min - o) / d, b = (max - o) / d;
            if (a > b) (a, b) = (b, a);
            if (a > tMin)
            {
                tMin = a;
                entered = true;
            }
            tMax = Math.Min(tMax, b);
            return true;
        }
    }
}
