// Stand-in for Unity's UnityEngine.Mesh.
namespace UnityEngine
{
    public sealed class Mesh : Object
    {
        /// <summary>
        /// These getters return the stored array itself, whereas Unity returns a copy on each call.
        /// </summary>
        public Vector3[] vertices { get; set; } = new Vector3[0];
        public int[] triangles { get; set; } = new int[0];
        public Color32[] colors32 { get; set; } = new Color32[0];
        public Vector2[] uv { get; set; } = new Vector2[0];
        public void Clear() { vertices = new Vector3[0]; triangles = new int[0]; colors32 = new Color32[0]; uv = new Vector2[0]; }
    }
}
