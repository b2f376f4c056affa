/*
 * Answers whether a given SushiType is eatable by looking it up in a serialized SushiEatables
 * asset that is set on a scene component. Instance locates that component in the loaded scene the
 * first time it is used and caches it. Until a component exists, every access searches the scene
 * again.
 */
using CAFU.Core.Data.DataStore;
using JalsaTia.Elnotra.Data.Entity.ScriptableObject;
using JalsaTia.Elnotra.Domain.Enumerates;
using UnityEngine;
using UniRx;

namespace JalsaTia.Elnotra.Data.DataStore.Scene
{
    public class SushiEatableDataStore : ObservableLifecycleMonoBehaviour, ISushiEatableDataStore
    {
        static SushiEatableDataStore instance;

        [SerializeField]
        SushiEatables sushiEatables = null;

        //================================================================================
        // Property
        //================================================================================
        public static SushiEatableDataStore Instance
        {
            get
            {
                if (instance == null)
                {
                    // A null result here is not cached, so the next call to Instance searches the
                    // scene again.
                    instance = GameObject.FindObjectOfType<SushiEatableDataStore>();
                }
                return instance;
            }
        }

        Entity.ISushiEatableEntity SushiEatableEntity
        {
            get
            {
                return sushiEatables.SushiEatableEntity;
            }
        }

        //================================================================================
        // Method
        //================================================================================
        public bool GetSushiEatable(SushiType sushiType)
        {
            // Find returns the first entry whose SushiType matches, so any later duplicate entries
            // for the same type are never read.
            return SushiEatableEntity.SushiEatableList.Find(x => x.SushiType == sushiType).Eatable;
        }
    }
}
