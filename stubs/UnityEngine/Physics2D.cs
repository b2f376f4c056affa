// Stand-in for Unity's UnityEngine.Physics2D: settings kept as plain values.
namespace UnityEngine
{
    public static class Physics2D
    {
        public static Vector2 gravity { get; set; } = new Vector2(0f, -9.81f);
    }
}
