/*
 * Keeps the best score in PlayerPrefs behind a shared instance that is created on first access.
 * Reads fall back to zero when nothing is stored, and writes only ever raise the stored value,
 * capped at a fixed maximum.
 */
using CAFU.Core.Data.DataStore;
using UnityEngine;

namespace JalsaTia.Elnotra.Data.DataStore.Preference
{
    public class ScoreDataStore : IScoreDataStore
    {
        static ScoreDataStore instance;

        const string PREFS_KEY_PREFIX = "Elnotra_";
        const string PREFS_KEY_SCORE = PREFS_KEY_PREFIX + "Score";
        const int DEFAULT_SCORE = 0;
        const int MAXIMUM_SCORE = 50;

        public static ScoreDataStore Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new ScoreDataStore();
                }
                return instance;
            }
        }

        public int GetBestScore()
        {
            return PlayerPrefs.GetInt(PREFS_KEY_SCORE, DEFAULT_SCORE);
        }

        public void SetBestScore(int score)
        {
            // Scores that do not beat the stored best are ignored, ties included, so a lower
            // result never overwrites the record.
            if (score <= GetBestScore())
            {
                return;
            }

            // Clamps to MAXIMUM_SCORE, so a score of 70 is stored as 50.
            var max = Mathf.Min(score, MAXIMUM_SCORE);
            PlayerPrefs.SetInt(PREFS_KEY_SCORE, max);
            PlayerPrefs.Save();
        }
    }
}
