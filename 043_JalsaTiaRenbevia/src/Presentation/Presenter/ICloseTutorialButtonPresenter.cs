using System;
using UniRx;
using CAFU.Core.Presentation.Presenter;
using JalsaTia.Renbevia.Domain.UseCase;

namespace JalsaTia.Renbevia.Presentation.Presenter
{
	/// <summary>
	/// CloseTutorialButtonが保持するPresenterです
	/// </summary>
	public interface ICloseTutorialButtonPresenter : IPresenter
	{
		/// <summary>
		/// チュートリアルを見たかどうかのUseCase
		/// </summary>
		IWatchedTutorialUseCase WatchedTutorialUseCase { get; }

		/// <summary>
		/// チュートリアルを見た
		/// </summary>
		/// <returns></returns>
		IObservable<Unit> OnWatchedTutorialAsObservable();

		/// <summary>
		/// タップ音
		/// </summary>
		void OnTapButtonCloseTutorial();
	}
}
