/*
 * Among the colliders touching a 2D collider, finds the one accepted by the selector that shares
 * the largest bounds area with it, or returns null.
 */
using System;

using UnityEngine;
using System.Linq;
using ExtraCollection;

namespace JalsaTia.Norterel.Utility
{
    public static class Collider2DExtension
    {
        public static Collider2D GetMostOverlappedAreaCollider(this Collider2D collider2D, Func<Collider2D, bool> selector, int colliderCapacity = 10)
        {
            // OverlapCollider fills at most this many slots, so further overlaps are missed.
            // Unused slots stay null and are filtered out below.
            var tmp = new Collider2D[colliderCapacity];    // capacityはGC.Allocの予算と使用時の精度の天秤
            var overlapped = collider2D.OverlapCollider(new ContactFilter2D(), tmp);
            if (overlapped > 0)
            {
                return tmp
                    .Where(it => it != null)
                    .Where(it => selector(it))
                    .Select(it => new { OverlappedArea = it.bounds.CalcIntersectArea2D(collider2D.bounds), Collider = it })
                    .Where(it => it.OverlappedArea > 0)    // overlappedAreaが0のコライダーは採用しない
                    .FindMaxOrDefault(it => it.OverlappedArea)?.Collider;
            }
            // Also null when nothing overlaps at all.
            return null;
        }
    }
}
