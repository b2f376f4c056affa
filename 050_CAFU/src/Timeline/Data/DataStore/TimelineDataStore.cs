/*
 * A serialized list of entries, each pairing a TEnum name with a PlayableDirector, which
 * GetPlayableDirector searches.
 */
using System.Collections.Generic;
using System.Linq;
using CAFU.Core.Data.DataStore;
using CAFU.Timeline.Data.Entity;
using UnityEngine;
using UnityEngine.Playables;

namespace CAFU.Timeline.Data.DataStore
{
    /// <summary>The scene's list of timelines: maps each name to its PlayableDirector.</summary>
    public abstract class TimelineDataStore<TEnum, TEntity> : MonoBehaviour, IDataStore, ITimelineDataStore<TEnum>
        where TEntity : ITimelineEntity<TEnum>
    {
        [SerializeField] private List<TEntity> timelineEntityList = new List<TEntity>();

        public List<TEntity> TimelineEntityList => timelineEntityList;

        public PlayableDirector GetPlayableDirector(TEnum name)
        {
            // A linear search using the default equality for TEnum: with duplicate names the first
            // entry in the list wins, and an unknown name gives null.
            return TimelineEntityList.Where(x => EqualityComparer<TEnum>.Default.Equals(x.Name, name)).Select(x => x.PlayableDirector).FirstOrDefault();
        }
    }
}
