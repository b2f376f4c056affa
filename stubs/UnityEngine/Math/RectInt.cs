// Stand-in for Unity's UnityEngine.RectInt.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    [Serializable]
    public struct RectInt : IEquatable<RectInt>
    {
        public int x, y, width, height;

        public RectInt(int xMin, int yMin, int width, int height) { x = xMin; y = yMin; this.width = width; this.height = height; }
        public RectInt(Vector2Int position, Vector2Int size) : this(position.x, position.y, size.x, size.y) { }

        public Vector2Int position { get => new Vector2Int(x, y); set { x = value.x; y = value.y; } }
        public Vector2Int size { get => new Vector2Int(width, height); set { width = value.x; height = value.y; } }
        public Vector2 center => new Vector2(x + width / 2f, y + height / 2f);
        public int xMin { get => Math.Min(x, x + width); set { int old = xMax; x = value; width = old - x; } }
        public int yMin { get => Math.Min(y, y + height); set { int old = yMax; y = value; height = old - y; } }
        public int xMax { get => Math.Max(x, x + width); set => width = value - x; }
        public int yMax { get => Math.Max(y, y + height); set => height = value - y; }
        public Vector2Int min { get => new Vector2Int(xMin, yMin); set { xMin = value.x; yMin = value.y; } }
        public Vector2Int max { get => new Vector2Int(xMax, yMax); set { xMax = value.x; yMax = value.y; } }
        /// <summary>
        /// Unity returns a PositionEnumerator struct here; this stub returns IEnumerable, walking x
        /// within each row in the same order.
        /// </summary>
        public IEnumerable<Vector2Int> allPositionsWithin
        {
            get { for (int j = yMin; j < yMax; j++) for (int i = xMin; i < xMax; i++) yield return new Vector2Int(i, j); }
        }

        public void SetMinMax(Vector2Int minPosition, Vector2Int maxPosition) { min = minPosition; max = maxPosition; }
        public void ClampToBounds(RectInt b)
        {
            var mn = Vector2Int.Max(min, b.min); var mx = Vector2Int.Min(max, b.max);
            position = mn; size = Vector2Int.Max(mx - mn, Vector2Int.zero);
        }
        public bool Contains(Vector2Int p) => p.x >= xMin && p.y >= yMin && p.x < xMax && p.y < yMax;
        public bool Overlaps(RectInt o) => o.xMin < xMax && o.xMax > xMin && o.yMin < yMax && o.yMax > yMin;

        public static bool operator ==(RectInt a, RectInt b) => a.Equals(b);
        public static bool operator !=(RectInt a, RectInt b) => !a.Equals(b);
        public bool Equals(RectInt o) => x == o.x && y == o.y && width == o.width && height == o.height;
        public override bool Equals(object o) => o is RectInt r && Equals(r);
        public override int GetHashCode() => HashCode.Combine(x, y, width, height);
        public override string ToString() => $"(x:{x}, y:{y}, width:{width}, height:{height})";
    }
}
