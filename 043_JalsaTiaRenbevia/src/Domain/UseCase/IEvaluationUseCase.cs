using JalsaTia.Renbevia.Application.Enumerates;
using System.Collections.Generic;
using UnityEngine;
using CAFU.Core.Domain.UseCase;

namespace JalsaTia.Renbevia.Domain.UseCase
{
	/// <summary>
	/// Holds the star results, times and result voices across scenes, shared as a singleton.
	/// </summary>
	public interface IEvaluationUseCase : ISingletonUseCase
	{
		/// <summary>
		/// Returns the star rating recorded for the given scene.
		/// </summary>
		StarType GetStar(SceneName sceneName);

		void SetStar (SceneName sceneName, StarType starType);

		/// <summary>
		/// Returns a single summary value combining all of the recorded results.
		/// </summary>
		int GetResultSummary();

		/// <summary>
		/// Loads the thresholds for the scene, which fills the map returned by GetRegulationMap.
		/// </summary>
		void LoadEvaluationRegulation(SceneName sceneName);

		/// <summary>
		/// ゲットスターレギュレーションマップ
		/// </summary>
		/// <returns>The star regulation map.</returns>
		Dictionary<int, StarType> GetRegulationMap();

		/// <summary>
		/// Sets the time result.
		/// </summary>
		/// <param name="sceneName">Scene name.</param>
		/// <param name="time">Time.</param>
		void SetTimeResult(SceneName sceneName, float time);

		/// <summary>
		/// Gets the time result.
		/// </summary>
		/// <returns>The time result.</returns>
		/// <param name="sceneName">Scene name.</param>
		float GetTimeResult(SceneName sceneName);

		/// <summary>
		/// Returns the voice line played on the normal result screen; GetResultVoiceChallenge is
		/// for the challenge mode.
		/// </summary>
		AudioClip GetResultVoice();

		AudioClip GetResultVoiceChallenge();
	}
}
