// Stand-in for Unity's UnityEngine.CanvasRenderer.
namespace UnityEngine
{
    public sealed class CanvasRenderer : Component
    {
        Color m_Color = Color.white;
        public void SetColor(Color color) => m_Color = color;
        public Color GetColor() => m_Color;
        public void SetAlpha(float alpha) => m_Color.a = alpha;
        /// <summary>
        /// This stub ignores the texture and has nothing to clear, where Unity's renderer draws
        /// with one and clears its geometry.
        /// </summary>
        public void SetTexture(Texture texture) { }
        public void Clear() { }
    }
}
