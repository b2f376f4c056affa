using System.Collections.Generic;
using System.Linq;
using CAFU.Core.Data.DataStore;
using UnityEngine;

namespace CAFU.Generics.Data.DataStore
{
    /// <summary>
    /// The asset that holds the generic entity assets of the project. GetEntity gives the first one that is a T;
    /// an asset type not held yet is loaded from Resources under its type name and kept.
    /// </summary>
    public class GenericEntityContainerDataStore : ScriptableObject, IDataStore
    {
        public const string DefaultResourceName = "GenericEntityContainer";

        private static GenericEntityContainerDataStore defaultInstance;

        [SerializeField] private List<ScriptableObject> entityList = new List<ScriptableObject>();

        public List<ScriptableObject> EntityList => entityList;

        public static GenericEntityContainerDataStore CreateDefaultInstance()
        {
            if (defaultInstance == null)
            {
                defaultInstance = Resources.Load<GenericEntityContainerDataStore>(DefaultResourceName);
            }

            if (defaultInstance == null)
            {
                defaultInstance = CreateInstance<GenericEntityContainerDataStore>();
            }

            return defaultInstance;
        }

        public T GetEntity<T>()
        {
            var entity = EntityList.OfType<T>().FirstOrDefault();
            if (entity == null && typeof(ScriptableObject).IsAssignableFrom(typeof(T)) && !typeof(T).IsAbstract)
            {
                var loaded = Resources.Load(typeof(T).Name, typeof(T)) as ScriptableObject;
                if (loaded != null)
                {
                    EntityList.Add(loaded);
                    entity = (T)(object)loaded;
                }
            }

            return entity;
        }

        public class DefaultResolver : IDataStoreResolver<GenericEntityContainerDataStore>
        {
            public GenericEntityContainerDataStore Resolve()
            {
                return CreateDefaultInstance();
            }
        }
    }
}
