/*
 * Records in PlayerPrefs whether the tutorial has been watched, through a shared instance that is
 * created on first access. The key does not exist until SetWatchedTutorial runs, so reads report
 * unwatched by default.
 */
using CAFU.Core.Data.DataStore;
using UnityEngine;

namespace JalsaTia.Elnotra.Data.DataStore.Preference
{
    public class TutorialDataStore : ITutorialDataStore
    {
        static TutorialDataStore instance;

        const string PREFS_KEY_PREFIX = "Elnotra_";
        const string PREFS_KEY_WATCHED_TUTORIAL = PREFS_KEY_PREFIX + "GetWatchedTutorial";

        /// <summary>
        /// Zero means watched and one means unwatched. A missing key defaults to UNWATCHED, which
        /// makes GetWatchedTutorial return false.
        /// </summary>
        const int WATCHED = 0;
        const int UNWATCHED = 1;
        
        public static TutorialDataStore Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new TutorialDataStore();
                }
                return instance;
            }
        }

        public void SetWatchedTutorial()
        {
            PlayerPrefs.SetInt(PREFS_KEY_WATCHED_TUTORIAL, WATCHED);
        }

        public bool GetWatchedTutorial()
        {
            return PlayerPrefs.GetInt(PREFS_KEY_WATCHED_TUTORIAL, UNWATCHED) == WATCHED;
        }
    }
}
