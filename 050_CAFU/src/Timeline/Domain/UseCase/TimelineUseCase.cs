using CAFU.Core.Domain.UseCase;
using CAFU.Timeline.Data.DataStore;
using CAFU.Timeline.Data.Entity;
using UnityEngine;
using UnityEngine.Playables;

namespace CAFU.Timeline.Domain.UseCase
{
    public interface ITimelineUseCase<TEnum, TEntity> : IUseCase
    {
        PlayableDirector GetPlayableDirector(TEnum name);

        void SetGenericBindingByPlayableAssetName(TEnum name, string assetName, Object obj);
    }

    /// <summary>Finds the loaded scene's TimelineDataStore for TEnum and gives its directors.</summary>
    public class TimelineUseCase<TEnum, TEntity> : ITimelineUseCase<TEnum, TEntity>
        where TEntity : ITimelineEntity<TEnum>
    {
        private TimelineDataStore<TEnum, TEntity> dataStore;

        private TimelineDataStore<TEnum, TEntity> DataStore
        {
            get
            {
                if (dataStore == null)
                {
                    dataStore = Object.FindObjectOfType<TimelineDataStore<TEnum, TEntity>>();
                }

                return dataStore;
            }
        }

        /// <summary>The director named so, or null when no data store or entry has it.</summary>
        public PlayableDirector GetPlayableDirector(TEnum name)
        {
            return DataStore == null ? null : DataStore.GetPlayableDirector(name);
        }

        /// <summary>Binds obj to the outputs of the named director's asset whose source is named assetName.</summary>
        public void SetGenericBindingByPlayableAssetName(TEnum name, string assetName, Object obj)
        {
            var director = GetPlayableDirector(name);
            foreach (var output in director.playableAsset.outputs)
            {
                if (output.sourceObject != null && output.sourceObject.name == assetName)
                {
                    director.SetGenericBinding(output.sourceObject, obj);
                }
            }
        }

        public class Factory : DefaultUseCaseFactory<TimelineUseCase<TEnum, TEntity>>
        {
        }
    }
}
