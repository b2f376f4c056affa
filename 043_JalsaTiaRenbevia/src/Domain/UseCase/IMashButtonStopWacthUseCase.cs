using System;
using CAFU.Core.Domain.UseCase;

namespace JalsaTia.Renbevia.Domain.UseCase
{
	/// <summary>
	/// Times the tap-fast task against the maximum time.
	/// </summary>
	public interface IMashButtonStopWacthUseCase : IUseCase
	{
		/// <summary>
		/// ストップウォッチを開始する
		/// </summary>
		void StartStopWatch();

		/// <summary>
		/// ストップウォッチを停止する
		/// </summary>
		void StopStopWatch();

		/// <summary>
		/// Pause and Resume stop and continue the timer without clearing it, while Resset clears
		/// it.
		/// </summary>
		void Pause();

		void Resume();

		void Resset();

		/// <summary>
		/// 丸めた経過時間を返す
		/// </summary>
		/// <returns>The rounded time.</returns>
		float GetRoundedTime();

		/// <summary>
		/// 最大時間を返す
		/// </summary>
		/// <returns>The max time.</returns>
		float GetMaxTime();

		/// <summary>
		/// Returns the elapsed time relative to the maximum time.
		/// </summary>
		float RateTime();

		/// <summary>
		/// 丸めた経過時間の変化を監視可能な形式で提供する
		/// </summary>
		/// <value>The on rounded time changed as observable.</value>
		IObservable<float> OnRoundedTimeChangedAsObservable { get; }

		/// <summary>
		/// 最大時間に達したことを監視可能な形式で提供する
		/// </summary>
		/// <value>The on reach max count time as observable.</value>
		IObservable<float> OnReachMaxCountTimeAsObservable { get; }
	}
}
