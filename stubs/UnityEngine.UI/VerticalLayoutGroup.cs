// Stand-in for Unity's UnityEngine.UI.VerticalLayoutGroup.
namespace UnityEngine.UI
{
    public class VerticalLayoutGroup : HorizontalOrVerticalLayoutGroup { }
}
