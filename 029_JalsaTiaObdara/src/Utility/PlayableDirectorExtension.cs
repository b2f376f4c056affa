using JalsaTia.Common.FirebaseAnalytics.Utility;
using JalsaTia.Obdara.Application;
using JalsaTia.Obdara.Application.Enumerate;
using UnityEngine;
using UnityEngine.Playables;

namespace JalsaTia.Obdara.Utility
{
    public static class PlayableDirectorExtension
    {
        /// <summary>Set PlayableDirector.Play() and, Log PlayableDirector to FirebaseAnalytics.</summary>
        public static void PlayWithLog(this PlayableDirector playableDirector, SceneName sceneName)
        {
            playableDirector.Play();
            // The scene name is snake-cased for the event, e.g. Title_Parent becomes
            // "title_parent"; the director's GameObject name is sent unchanged.
            FirebaseAnalytics.Instance.LogEventTimeline(sceneName.ToString().CamelToSnake(), playableDirector.name);
        }

        /// <summary>Stop PlayableDirector and, Evaluate it to reflect the first state to Prefab.</summary>
        public static void Rewaind(this PlayableDirector playableDirector)
        {
            playableDirector.Stop();
            // Evaluate after Stop puts the time-zero pose back onto the objects; Stop alone would
            // leave the last frame shown.
            playableDirector.Evaluate();
        }
    }
}
