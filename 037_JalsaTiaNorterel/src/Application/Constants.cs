/*
 * Holds the game's fixed settings as static members: two save-file paths built from Unity's
 * persistent data folder, string keys for stored values, and per-minigame stage times, point
 * ratios and score thresholds. CentrifugationPresenter, for one, opens its point store at
 * KeyValueSavePath under the Centrifugation key.
 */
namespace JalsaTia.Norterel.Application
{
    using UnityEngine;

    public static class Constants
    {
	    /// <summary>
	    /// Computed once, when the class is first used, as the persistent data folder followed by
	    /// /Norterel.kv.
	    /// </summary>
	    public static readonly string KeyValueSavePath = Application.persistentDataPath + "/Norterel.kv";
	    public static readonly string KeyValueTutorialSavePath = Application.persistentDataPath + "/Norterel_Tutorial.kv";
		public static readonly float TotalPointRaito = .15f;

	    public static class KeyValueKeys
	    {
		    /// <summary>
		    /// nameof makes each key equal to its own identifier, so renaming a constant also
		    /// changes the stored key string.
		    /// </summary>
		    public const string SoybeanScreeningResult = nameof(SoybeanScreeningResult);
		    public const string MaltResult = nameof(MaltResult);
		    public const string Centrifugation = nameof(Centrifugation);
		    public const string CentrifugationTotal = nameof(CentrifugationTotal);
		    public const string CentrifugationTotalHighScore = nameof(CentrifugationTotalHighScore);
		    public const string MaltCatchTotal = nameof(MaltCatchTotal);
		    public const string MaltCatchTotalHighScore = nameof(MaltCatchTotalHighScore);
	    }

	    public static class MaltCatch
	    {
		    public const float StageTime = 30;
		    public const float TotalPointRaito = 1;
		    public const float TotalScoreThreshold_High = 300;
		    public const float TotalScoreThreshold_Middle = 100;
	    }
	    public static class SoybeanScreening
	    {
		    public const float StageTime = 30;
		    public const int DefaultSpawnCount = 20;
		    public const float TotalPointRaito = 1;
	    }

	    public static class Centrifugation
	    {
		    public const float StageTime = 30;
		    public const float TotalPointRaito = 1;
		    public const float TotalScoreThreshold_High = 300;
		    public const float TotalScoreThreshold_Middle = 100;
	    }
    }
}
