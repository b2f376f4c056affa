using System;
using CAFU.Core.Data.Entity;
using UnityEngine;
using UnityEngine.Playables;

namespace CAFU.Timeline.Data.Entity
{
    public interface ITimelineEntity<TEnum> : IEntity
    {
        TEnum Name { get; }

        PlayableDirector PlayableDirector { get; }
    }

    /// <summary>A timeline name and the director that plays it; subclassed per enum, as Unity needs closed types.</summary>
    [Serializable]
    public class TimelineEntity<TEnum> : ITimelineEntity<TEnum>
    {
        [SerializeField] private TEnum name;

        [SerializeField] private PlayableDirector playableDirector;

        public TEnum Name
        {
            get => name;
            set => name = value;
        }

        public PlayableDirector PlayableDirector
        {
            get => playableDirector;
            set => playableDirector = value;
        }
    }
}
