// Stand-in for the JellySprites asset's JellySpritesExtension namespace (imported by 028): holds the stand-in's point layout.
using System.Collections.Generic;
using UnityEngine;

namespace JellySpritesExtension
{
    internal static class ReferencePointRing
    {
        // A central point, then `count` points on a unit circle around it, each a child with a Rigidbody.
        internal static List<JellySprite.ReferencePoint> Build(Transform parent, int count)
        {
            var points = new List<JellySprite.ReferencePoint>();
            for (var i = 0; i <= count; i++)
            {
                var go = new GameObject("ReferencePoint");
                go.transform.SetParent(parent, false);
                if (i > 0) go.transform.localPosition = Quaternion.Euler(0, 0, i * 360f / count) * Vector3.right;
                go.AddComponent<JellySpriteReferencePoint>();
                points.Add(new JellySprite.ReferencePoint(go));
            }
            return points;
        }
    }
}
