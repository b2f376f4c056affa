/*
 * Supplies the voice clip that names a SushiType, read from a serialized SushiNameVoices asset set
 * on a scene component. The shared Instance finds this component in the scene on its first access
 * and caches it. Until the component appears, each access repeats the scene search.
 */
using CAFU.Core.Data.DataStore;
using JalsaTia.Elnotra.Data.Entity.ScriptableObject;
using JalsaTia.Elnotra.Domain.Enumerates;
using UnityEngine;
using UniRx;

namespace JalsaTia.Elnotra.Data.DataStore.Scene
{
    public class SushiNameVoiceDataStore : ObservableLifecycleMonoBehaviour, ISushiNameVoiceDataStore
    {
        static SushiNameVoiceDataStore instance;

        [SerializeField]
        SushiNameVoices sushiNameVoices = null;

        //================================================================================
        // Property
        //================================================================================
        public static SushiNameVoiceDataStore Instance
        {
            get
            {
                if (instance == null)
                {
                    // When no active SushiNameVoiceDataStore exists, this assigns null and the
                    // field stays uncached.
                    instance = GameObject.FindObjectOfType<SushiNameVoiceDataStore>();
                }
                return instance;
            }
        }

        Entity.ISushiNameVoiceEntity SushiNameVoiceEntity
        {
            get
            {
                return sushiNameVoices.SushiNameVoiceEntity;
            }
        }

        //================================================================================
        // Method
        //================================================================================
        public AudioClip GetSushiNameVoice(SushiType sushiType)
        {
            // Only the first entry whose SushiType matches supplies the clip. Each SushiType that
            // gets requested needs its own entry in the list.
            return SushiNameVoiceEntity.SushiNameVoiceList.Find(x => x.SushiType == sushiType).Clip;
        }
    }
}
