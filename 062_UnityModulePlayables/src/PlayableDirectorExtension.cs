using System.Linq;
using UnityEngine;
using UnityEngine.Playables;
using UnityEngine.Timeline;

namespace UnityModule.Playables
{
    public static class PlayableDirectorExtension
    {
        /// <summary>Binds value to the exposed reference that the timeline's clip of that name reads.</summary>
        public static void SetReferenceValueByPlayableAssetName<T>(this PlayableDirector director, string assetName, T value) where T : Object
        {
            director.SetReferenceValue(assetName, value);
        }

        /// <summary>Binds value to the timeline's output of that name.</summary>
        public static void SetGenericBindingByPlayableAssetName<T>(this PlayableDirector director, string assetName, T value) where T : Object
        {
            director.SetGenericBinding(director.playableAsset.outputs.FirstOrDefault(o => o.streamName == assetName).sourceObject, value);
        }

        /// <summary>Binds value to the timeline's tracks of that name (the track name must match the asset exactly).</summary>
        public static void SetReferenceValueByTrackName<T>(this PlayableDirector director, string trackName, T value) where T : Object
        {
            foreach (var track in (director.playableAsset as TimelineAsset)?.GetOutputTracks().Where(x => x.name == trackName) ?? Enumerable.Empty<TrackAsset>())
            {
                director.SetGenericBinding(track, value);
            }
        }

        /// <summary>Binds value as the output of the timeline's tracks of that name.</summary>
        public static void SetGenericBindingByTrackName<T>(this PlayableDirector director, string trackName, T value) where T : Object
        {
            director.SetReferenceValueByTrackName(trackName, value);
        }
    }
}
