// Stand-in for TextMesh Pro's TMPro.TextMeshProUGUI.
using UnityEngine.UI;

namespace TMPro
{
    public class TextMeshProUGUI : MaskableGraphic
    {
        public string text { get; set; } = string.Empty;
    }
}
