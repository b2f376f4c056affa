using System.Collections.Generic;
using System.Linq;
using CAFU.Core.Data.DataStore;
using CAFU.Music.Data.Entity;
using UnityEngine;

namespace CAFU.Music.Data.DataStore
{
    /// <summary>A scene's music clips by key; MusicUseCase asks every loaded one.</summary>
    public abstract class MusicDataStoreBase<TEnum> : MonoBehaviour, IDataStore
    {
        public abstract AudioClip GetAudioClip(TEnum key);
    }

    /// <summary>One entity asset per key: the first entity with the key gives the clip.</summary>
    public abstract class MusicDataStoreSingle<TEnum, TEntity> : MusicDataStoreBase<TEnum>
        where TEntity : IMusicEntity<TEnum>
    {
        [SerializeField] private List<TEntity> musicEntityList = new List<TEntity>();

        public List<TEntity> MusicEntityList => musicEntityList;

        public override AudioClip GetAudioClip(TEnum key)
        {
            return MusicEntityList.Where(x => EqualityComparer<TEnum>.Default.Equals(x.Key, key)).Select(x => x.AudioClip).FirstOrDefault();
        }
    }
}
