// Stand-in for Unity's UnityEngine.UI.Shadow.
namespace UnityEngine.UI
{
    public class Shadow : BaseMeshEffect
    {
        public override void ModifyMesh(VertexHelper vh) { }
    }
}
