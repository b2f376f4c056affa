// Stand-in for Unity's UnityEngine.AndroidJavaClass: there is no Java here, so a call answers its type's default.
namespace UnityEngine
{
    public class AndroidJavaClass
    {
        public AndroidJavaClass(string className) { }
        public T CallStatic<T>(string methodName, params object[] args) => default;
    }
}
