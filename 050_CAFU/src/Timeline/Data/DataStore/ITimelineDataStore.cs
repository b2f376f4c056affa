using UnityEngine.Playables;

namespace CAFU.Timeline.Data.DataStore
{
    /// <summary>A scene's timelines by name, whatever entity type holds them.</summary>
    public interface ITimelineDataStore<TEnum>
    {
        PlayableDirector GetPlayableDirector(TEnum name);
    }
}
