// Stand-in for Unity's UnityEngine.UI.VertexHelper.
using System;
using System.Collections.Generic;

namespace UnityEngine.UI
{
    public class VertexHelper : IDisposable
    {
        readonly List<UIVertex> m_Vertices = new List<UIVertex>();
        readonly List<int> m_Indices = new List<int>();

        public void Clear() { m_Vertices.Clear(); m_Indices.Clear(); }
        public void Dispose() => Clear();
        public void AddVert(UIVertex v) => m_Vertices.Add(v);
        public void AddVert(Vector3 position, Color32 color, Vector2 uv0) =>
            AddVert(new UIVertex { position = position, color = color, uv0 = new Vector4(uv0.x, uv0.y, 0f, 0f), normal = Vector3.back, tangent = new Vector4(1f, 0f, 0f, -1f) });

        public void AddUIVertexTriangleStream(List<UIVertex> verts)
        {
            var start = m_Vertices.Count;
            m_Vertices.AddRange(verts);
            for (var i = 0; i < verts.Count; i++) m_Indices.Add(start + i);
        }

        public void GetUIVertexStream(List<UIVertex> stream)
        {
            stream.Clear();
            foreach (var i in m_Indices) stream.Add(m_Vertices[i]);
        }
    }
}
