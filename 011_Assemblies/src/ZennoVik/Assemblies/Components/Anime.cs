using UnityEngine;

namespace ZennoVik.Assemblies.Components
{
    // An animation resource prefab holding its SpriteStudio parts root.
    public class Anime : MonoBehaviour
    {
        public GameObject goSSPartsRoot { get; set; }
    }
}
