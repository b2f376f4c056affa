// Stand-in for Unity's UnityEngine.RangeInt.
using System;

namespace UnityEngine
{
    [Serializable]
    public struct RangeInt
    {
        public int start, length;
        public RangeInt(int start, int length) { this.start = start; this.length = length; }
        public int end => start + length;
    }
}
