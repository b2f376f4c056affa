// Stand-in for Unity's UnityEngine.Physics2D: settings kept as plain values; rays met against the colliders' bounds.
namespace UnityEngine
{
    public static class Physics2D
    {
        public static Vector2 gravity { get; set; } = new Vector2(0f, -9.81f);

        /// <summary>The active colliders whose x/y bounds the ray meets within distance (a zero direction tests the origin only).</summary>
        public static RaycastHit2D[] RaycastAll(Vector2 origin, Vector2 direction, float distance = float.PositiveInfinity) =>
            System.Linq.Enumerable.ToArray(System.Linq.Enumerable.Select(System.Linq.Enumerable.Where(Object.FindObjectsOfType<Collider2D>(),
                c => c.isActiveAndEnabled && Meets(c.bounds, origin, direction.normalized, distance)), c => new RaycastHit2D { collider = c }));

        private static bool Meets(Bounds b, Vector2 o, Vector2 d, float length)
        {
            float near = 0f, far = length;
            for (var i = 0; i < 2; i++)
            {
                if (d[i] == 0f)
                {
                    if (o[i] < b.min[i] || o[i] > b.max[i]) return false;
                    continue;
                }
                float a = (b.min[i] - o[i]) / d[i], z = (b.max[i] - o[i]) / d[i];
                near = Mathf.Max(near, Mathf.Min(a, z));
                far = Mathf.Min(far, Mathf.Max(a, z));
            }
            return near <= far;
        }
    }
}
