using UnityEngine;

namespace UnityModule.Settings
{
    /// <summary>
    /// A settings asset kept in Resources under its type's name; GetOrDefault gives that asset, or
    /// a new one holding the defaults when there is none.
    /// </summary>
    public abstract class Setting<T> : ScriptableObject where T : Setting<T>
    {
        static T instance;

        public static T GetOrDefault()
        {
            return instance != null ? instance : (instance = Resources.Load<T>(typeof(T).Name) ?? CreateInstance<T>());
        }
    }
}
