/*
 * Declares a singleton use case that marks the tutorial as watched and publishes changes to that
 * flag.
 */
using System;
using UniRx;
using CAFU.Core.Domain.UseCase;

namespace JalsaTia.Renbevia.Domain.UseCase
{
	public interface IWatchedTutorialUseCase : ISingletonUseCase
	{
		/// <summary>
		/// チュートリアルを見た
		/// </summary>
		void Watched();

		IObservable<bool> OnChangeHasWatchedAsObservable();
	}
}
