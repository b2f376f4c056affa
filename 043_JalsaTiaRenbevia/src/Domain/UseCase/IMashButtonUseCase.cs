using System;
using JalsaTia.Renbevia.Domain.Model;
using UniRx;
using JalsaTia.Renbevia.Application.Enumerates;
using CAFU.Core.Domain.UseCase;

namespace JalsaTia.Renbevia.Domain.UseCase
{
	/// <summary>
	/// Drives the tap-fast gauge, reporting gauge changes, reaching the maximum, taps and idle
	/// periods.
	/// </summary>
	public interface IMashButtonUseCase : IUseCase
	{
		/// <summary>
		/// ゲージの変更を監視可能な形式で提供する
		/// </summary>
		/// <value>The on change gause as observable.</value>
		IObservable<IMashButtonModel> OnChangeGauseAsObservable { get; }

		/// <summary>
		/// 最大ゲージを超えた
		/// </summary>
		/// <value>The on reach max gause as observable.</value>
		IObservable<Unit> OnReachMaxGaugeAsObservable { get; }

		/// <summary>
		/// ボタンのタップを監視可能な形式で提供する
		/// </summary>
		/// <value>The on tap button as observable.</value>
		IObservable<Unit> OnTapButtonAsObservable { get; }

		/// <value>The on not tap button as observable.</value>
		IObservable<Unit> OnNotTapButtonAsObservable { get; }

		/// <summary>
		/// タップを記録する
		/// </summary>
		/// <param name="mashButtonType">Mash button type.</param>
		void Tap(MashButtonType mashButtonType);

		/// <summary>
		/// Start begins the gauge updates and Stop ends them.
		/// </summary>
		void Start();
		void Stop();
	}
}
