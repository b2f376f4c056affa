/*
 * Declares a presenter whose only member is the mash-button use case that drives gauge and tap
 * streams.
 */
using CAFU.Core.Presentation.Presenter;
using JalsaTia.Renbevia.Domain.UseCase;

namespace JalsaTia.Renbevia.Presentation.Presenter
{
	/// <summary>
	/// マッシュボタンが保持するPresenterです
	/// </summary>
	public interface IMashButtonPresenter : IPresenter
	{
		IMashButtonUseCase MashButtonUseCase { get; }
	}
}
