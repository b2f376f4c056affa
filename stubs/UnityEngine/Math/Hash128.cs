// Stand-in for Unity's UnityEngine.Hash128.
using System;
using System.Globalization;

namespace UnityEngine
{
    [Serializable]
    public struct Hash128 : IComparable, IComparable<Hash128>, IEquatable<Hash128>
    {
        ulong u64_0, u64_1;

        public Hash128(ulong u64_0, ulong u64_1) { this.u64_0 = u64_0; this.u64_1 = u64_1; }
        public Hash128(uint u32_0, uint u32_1, uint u32_2, uint u32_3) : this(u32_0 | ((ulong)u32_1 << 32), u32_2 | ((ulong)u32_3 << 32)) { }

        public bool isValid => u64_0 != 0 || u64_1 != 0;

        // Hex digits of the 16 bytes in memory order (little-endian halves).
        public static Hash128 Parse(string hashString)
        {
            var s = (hashString ?? "").PadRight(32, '0');
            ulong Half(int start)
            {
                ulong v = 0;
                for (int i = 0; i < 8; i++) v |= (ulong)byte.Parse(s.Substring(start + i * 2, 2), NumberStyles.HexNumber) << (8 * i);
                return v;
            }
            return new Hash128(Half(0), Half(16));
        }
        public override string ToString()
        {
            var b = new byte[16];
            BitConverter.TryWriteBytes(b.AsSpan(0, 8), u64_0); BitConverter.TryWriteBytes(b.AsSpan(8, 8), u64_1);
            if (!BitConverter.IsLittleEndian) { Array.Reverse(b, 0, 8); Array.Reverse(b, 8, 8); }
            return Convert.ToHexString(b).ToLowerInvariant();
        }

        public int CompareTo(Hash128 o) => u64_1 != o.u64_1 ? u64_1.CompareTo(o.u64_1) : u64_0.CompareTo(o.u64_0);
        public int CompareTo(object o) => o is Hash128 h ? CompareTo(h) : 1;
        public bool Equals(Hash128 o) => u64_0 == o.u64_0 && u64_1 == o.u64_1;
        public override bool Equals(object o) => o is Hash128 h && Equals(h);
        public override int GetHashCode() => (u64_0 ^ u64_1).GetHashCode();
        public static bool operator ==(Hash128 a, Hash128 b) => a.Equals(b);
        public static bool operator !=(Hash128 a, Hash128 b) => !a.Equals(b);
        public static bool operator <(Hash128 a, Hash128 b) => a.CompareTo(b) < 0;
        public static bool operator >(Hash128 a, Hash128 b) => a.CompareTo(b) > 0;
    }
}
