/*
 * Reads and writes the JumpCircle best score as an int preference through PlayerPrefsUtils, using
 * one shared instance created on first access.
 */
using CAFU.Core.Data.DataStore;
using JalsaTia.Torvivan.Domain.Component;

namespace JalsaTia.Torvivan.Data.DataStore.Preference.JumpCircle
{
    public class ScoreDataStore : IScoreDataStore
    {
        private const string KEY = "JumpCircle_Score";

        private static ScoreDataStore instance;

        public static ScoreDataStore Instance => instance ?? (instance = new ScoreDataStore());

        /// <summary>
        /// Returns 0 until a score has been saved, because 0 is GetInt's default.
        /// </summary>
        public int GetBestScore() => PlayerPrefsUtils.GetInt(KEY);

        public void SetBestScore(int bestScore) => PlayerPrefsUtils.SetInt(KEY, bestScore);
    }
}
