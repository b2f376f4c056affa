namespace UnityModule
{
    /// <summary>
    /// One lazily created instance per type, shared by every caller for the life of the app.
    /// </summary>
    public class Singleton<T> where T : Singleton<T>, new()
    {
        static T instance;

        public static T Instance => instance ?? (instance = new T());
    }
}

namespace UnityModule.Singleton { }
