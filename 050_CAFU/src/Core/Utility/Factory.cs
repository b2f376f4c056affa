using System;

namespace CAFU.Core.Utility
{
    /// <summary>The base of every factory (a variable of this type holds any X.Factory); holds the shared instance of each ISingleton type the factories create.</summary>
    public abstract class Factory<T>
    {
        public abstract T Create();

        private static T instance;

        private static bool hasInstance;

        public static T GetOrCreate(Func<T> create)
        {
            if (!hasInstance)
            {
                instance = create();
                hasInstance = true;
            }

            return instance;
        }

        /// <summary>Drops the shared instance; the next Create builds a new one, holders keep the old.</summary>
        public static void Destroy()
        {
            instance = default(T);
            hasInstance = false;
        }
    }

    public static class Factory
    {
        public static bool IsSingleton(Type type)
        {
            return typeof(ISingleton).IsAssignableFrom(type);
        }
    }
}
