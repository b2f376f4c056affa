using UnityEngine;

namespace ZennoVik.Assemblies.Components
{
    // A texture resource prefab: normal and masked textures, the shader to draw them and the material made from it.
    public class Image : MonoBehaviour
    {
        public Texture2D textureNormal { get; set; }
        public Texture2D textureMasked { get; set; }
        [SerializeField] Shader _shader;
        public Shader shader { get { return _shader; } }
        public Material material { get; set; }
        public virtual void OnDestroy() { }
    }
}
