// Stand-in for UnityEngine's Physics2D capsule cast and point overlap (Unity engine API): hits are the enabled 2D colliders of active objects whose position lies in the capsule, nearest first;
// a point overlaps a collider within its object's scale around its position.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum CapsuleDirection2D
    {
        Horizontal
    }

    public struct RaycastHit2D
    {
        internal RaycastHit2D(Collider2D collider) => this.collider = collider;

        public Collider2D collider { get; }
    }

    public static class Physics2D
    {
        // The cast is taken at its origin (no sweep along direction, whatever the distance): what overlaps the capsule there is hit.
        public static RaycastHit2D[] CapsuleCastAll(Vector2 origin, Vector2 size, CapsuleDirection2D capsuleDirection, float angle, Vector2 direction, float distance = float.PositiveInfinity)
        {
            float width = System.Math.Abs(size.x), height = System.Math.Abs(size.y);
            var radius = System.Math.Min(width, height) / 2f;
            var halfSegment = System.Math.Max(0f, (capsuleDirection == CapsuleDirection2D.Horizontal ? width : height) / 2f - radius);
            var radians = -angle * System.Math.PI / 180.0;
            float cos = (float)System.Math.Cos(radians), sin = (float)System.Math.Sin(radians);
            var hits = new List<(float distance, Collider2D collider)>();
            foreach (var collider in Object.FindObjectsOfType<Collider2D>())
            {
                if (!collider.enabled || !collider.gameObject.activeInHierarchy) continue;
                var position = collider.transform.position;
                float dx = position.x - origin.x, dy = position.y - origin.y;
                float u = dx * cos - dy * sin, v = dx * sin + dy * cos;
                float along = capsuleDirection == CapsuleDirection2D.Horizontal ? u : v, across = capsuleDirection == CapsuleDirection2D.Horizontal ? v : u;
                var beyond = System.Math.Max(0f, System.Math.Abs(along) - halfSegment);
                if (beyond * beyond + across * across <= radius * radius) hits.Add(((float)System.Math.Sqrt(dx * dx + dy * dy), collider));
            }
            return hits.OrderBy(h => h.distance).Select(h => new RaycastHit2D(h.collider)).ToArray();
        }

        // Of several overlapping colliders, the one with the lowest z, as Unity returns.
        public static Collider2D OverlapPoint(Vector2 point)
        {
            return Object.FindObjectsOfType<Collider2D>()
                .Where(c => c.enabled && c.gameObject.activeInHierarchy)
                .Where(c => System.Math.Abs(point.x - c.transform.position.x) <= System.Math.Abs(c.transform.localScale.x) / 2f
                         && System.Math.Abs(point.y - c.transform.position.y) <= System.Math.Abs(c.transform.localScale.y) / 2f)
                .OrderBy(c => c.transform.position.z)
                .FirstOrDefault();
        }
    }
}
