// Stand-in for Unity's UnityEngine.BoundsInt.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    [Serializable]
    public struct BoundsInt : IEquatable<BoundsInt>
    {
        Vector3Int m_Position, m_Size;

        public BoundsInt(int xMin, int yMin, int zMin, int sizeX, int sizeY, int sizeZ)
        { m_Position = new Vector3Int(xMin, yMin, zMin); m_Size = new Vector3Int(sizeX, sizeY, sizeZ); }
        public BoundsInt(Vector3Int position, Vector3Int size) { m_Position = position; m_Size = size; }

        public Vector3Int position { get => m_Position; set => m_Position = value; }
        public Vector3Int size { get => m_Size; set => m_Size = value; }
        public int x { get => m_Position.x; set => m_Position.x = value; }
        public int y { get => m_Position.y; set => m_Position.y = value; }
        public int z { get => m_Position.z; set => m_Position.z = value; }
        public Vector3 center => new Vector3(x + m_Size.x / 2f, y + m_Size.y / 2f, z + m_Size.z / 2f);
        public Vector3Int min { get => new Vector3Int(xMin, yMin, zMin); set { xMin = value.x; yMin = value.y; zMin = value.z; } }
        public Vector3Int max { get => new Vector3Int(xMax, yMax, zMax); set { xMax = value.x; yMax = value.y; zMax = value.z; } }
        public int xMin { get => Math.Min(x, x + m_Size.x); set { int o = xMax; x = value; m_Size.x = o - x; } }
        public int yMin { get => Math.Min(y, y + m_Size.y); set { int o = yMax; y = value; m_Size.y = o - y; } }
        public int zMin { get => Math.Min(z, z + m_Size.z); set { int o = zMax; z = value; m_Size.z = o - z; } }
        public int xMax { get => Math.Max(x, x + m_Size.x); set => m_Size.x = value - x; }
        public int yMax { get => Math.Max(y, y + m_Size.y); set => m_Size.y = value - y; }
        public int zMax { get => Math.Max(z, z + m_Size.z); set => m_Size.z = value - z; }
        public IEnumerable<Vector3Int> allPositionsWithin
        {
            get { for (int k = zMin; k < zMax; k++) for (int j = yMin; j < yMax; j++) for (int i = xMin; i < xMax; i++) yield return new Vector3Int(i, j, k); }
        }

        public void SetMinMax(Vector3Int minPosition, Vector3Int maxPosition) { m_Position = minPosition; m_Size = maxPosition - minPosition; }
        public void ClampToBounds(BoundsInt b)
        {
            var mn = Vector3Int.Max(min, b.min); var mx = Vector3Int.Min(max, b.max);
            m_Position = mn; m_Size = Vector3Int.Max(mx - mn, Vector3Int.zero);
        }
        public bool Contains(Vector3Int p) => p.x >= xMin && p.y >= yMin && p.z >= zMin && p.x < xMax && p.y < yMax && p.z < zMax;

        public static bool operator ==(BoundsInt a, BoundsInt b) => a.Equals(b);
        public static bool operator !=(BoundsInt a, BoundsInt b) => !a.Equals(b);
        public bool Equals(BoundsInt o) => m_Position == o.m_Position && m_Size == o.m_Size;
        public override bool Equals(object o) => o is BoundsInt b && Equals(b);
        public override int GetHashCode() => HashCode.Combine(m_Position, m_Size);
        public override string ToString() => $"Position: {m_Position}, Size: {m_Size}";
    }
}
