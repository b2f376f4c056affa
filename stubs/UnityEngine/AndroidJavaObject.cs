// Stand-in for Unity's UnityEngine.AndroidJavaObject: there is no Java here, so a call does nothing and answers its type's default.
namespace UnityEngine
{
    public class AndroidJavaObject : System.IDisposable
    {
        public AndroidJavaObject(string className, params object[] args) { }
        public void Call(string methodName, params object[] args) { }
        public T Call<T>(string methodName, params object[] args) => default;
        public void Dispose() { }
    }
}
