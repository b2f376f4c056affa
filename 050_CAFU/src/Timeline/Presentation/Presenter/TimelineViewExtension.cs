using System.Linq;
using CAFU.Core.Presentation.View;
using CAFU.Timeline.Data.DataStore;
using UnityEngine;
using UnityEngine.Playables;

namespace CAFU.Timeline.Presentation.Presenter
{
    public static class TimelineViewExtension
    {
        /// <summary>A view's reach to the director named so in the loaded scenes' timeline data stores (null when none has it).</summary>
        public static PlayableDirector GetPlayableDirector<TEnum>(this IView view, TEnum name)
        {
            return Object.FindObjectsOfType<MonoBehaviour>().OfType<ITimelineDataStore<TEnum>>().Select(x => x.GetPlayableDirector(name)).FirstOrDefault(x => x != null);
        }
    }
}
