// Stand-in for Unity's UnityEngine.UI.Outline.
namespace UnityEngine.UI
{
    public class Outline : Shadow { }
}
