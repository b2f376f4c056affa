/*
 * Stores whether the JumpCircle tutorial has been watched as a bool preference through
 * PlayerPrefsUtils, using one shared instance created on first access.
 */
using CAFU.Core.Data.DataStore;
using JalsaTia.Torvivan.Domain.Component;

namespace JalsaTia.Torvivan.Data.DataStore.Preference.JumpCircleTutorial
{
    public class TutorialDataStore : ITutorialDataStore
    {
        private const string KEY = "JumpCircle_WatchedTutorial";

        private static TutorialDataStore instance;

        public static TutorialDataStore Instance => instance ?? (instance = new TutorialDataStore());

        /// <summary>
        /// Returns false until SetWatchedTutorial(true) is called, because GetBool's default is
        /// false.
        /// </summary>
        public bool GetWatchedTutorial() => PlayerPrefsUtils.GetBool(KEY);

        public void SetWatchedTutorial(bool watched) => PlayerPrefsUtils.SetBool(KEY, watched);
    }
}
