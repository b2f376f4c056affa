// Stand-in for Unity's UnityEngine.TextMesh.
namespace UnityEngine
{
    public sealed class TextMesh : Component
    {
        public string text { get; set; } = string.Empty;
    }
}
