// Stand-in for Unity's UnityEngine.UnityException.
namespace UnityEngine
{
    public class UnityException : System.Exception
    {
        public UnityException(string message) : base(message) { }
    }
}
