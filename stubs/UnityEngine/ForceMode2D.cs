// Stand-in for Unity's UnityEngine.ForceMode2D.
namespace UnityEngine
{
    public enum ForceMode2D { Force, Impulse }
}
