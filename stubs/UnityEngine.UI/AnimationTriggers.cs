// Stand-in for Unity's UnityEngine.UI.AnimationTriggers.
namespace UnityEngine.UI
{
    public class AnimationTriggers
    {
    }
}
