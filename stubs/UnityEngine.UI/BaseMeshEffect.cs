// Stand-in for Unity's UnityEngine.UI.BaseMeshEffect (with IMeshModifier).
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public interface IMeshModifier
    {
        void ModifyMesh(Mesh mesh);
        void ModifyMesh(VertexHelper verts);
    }

    public abstract class BaseMeshEffect : UIBehaviour, IMeshModifier
    {
        protected Graphic graphic => GetComponent<Graphic>();
        /// <summary>
        /// Does nothing here; Unity's routes the mesh through ModifyMesh(VertexHelper).
        /// </summary>
        public virtual void ModifyMesh(Mesh mesh) { }
        public abstract void ModifyMesh(VertexHelper vh);
    }
}
