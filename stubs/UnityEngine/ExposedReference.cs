// Stand-in for Unity's UnityEngine.ExposedReference<T>: the name a director resolves the reference by.
namespace UnityEngine
{
    public struct ExposedReference<T> where T : Object
    {
        public PropertyName exposedName;
    }
}
