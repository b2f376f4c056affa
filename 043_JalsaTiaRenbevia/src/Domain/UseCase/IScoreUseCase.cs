using System;
using CAFU.Core.Domain.UseCase;

namespace JalsaTia.Renbevia.Domain.UseCase
{
	/// <summary>
	/// Holds the current score and the best score, shared as a singleton across scenes.
	/// </summary>
	public interface IScoreUseCase : ISingletonUseCase
	{
		/// <summary>
		/// Returns the score.
		/// </summary>
		/// <returns>The score.</returns>
		int GetScore();

		/// <summary>
		/// Sets the score.
		/// </summary>
		/// <param name="score">Score.</param>
		void SetScore(int score);

		/// <summary>
		/// Adds the score.
		/// </summary>
		/// <param name="score">Score.</param>
		void AddScore(int score);

		/// <summary>
		/// Resets the score.
		/// </summary>
		void ResetScore();

		/// <summary>
		/// Gets the highest score.
		/// </summary>
		/// <returns>The highest score.</returns>
		int GetHighestScore();

		/// <summary>
		/// Determines whether this instance is new record.
		/// </summary>
		/// <returns><c>true</c> if this instance is new record; otherwise, <c>false</c>.</returns>
		bool IsNewRecord();

		/// <summary>
		/// Saves the new record.
		/// </summary>
		void SaveNewRecord();

		/// <summary>
		/// Determines whether this instance is first play.
		/// </summary>
		/// <returns><c>true</c> if this instance is first play; otherwise, <c>false</c>.</returns>
		bool IsFirstPlay();

		/// <summary>
		/// Emits the score every time it changes.
		/// </summary>
		IObservable<int> OnChangeScoreAsObservable();
	}
}
