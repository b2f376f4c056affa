// Stand-in for Unity's UnityEngine.SortingLayer: no layers are set up; "Default" is 0 and any other
// name gets a fixed id made from the name.
namespace UnityEngine
{
    public struct SortingLayer
    {
        public static int NameToID(string name) => string.IsNullOrEmpty(name) || name == "Default" ? 0 : Animator.StringToHash(name);
    }
}
