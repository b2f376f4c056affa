/*
 * Declares a presenter whose only member is the singleton score use case.
 */
using CAFU.Core.Presentation.Presenter;
using JalsaTia.Renbevia.Domain.UseCase;

namespace JalsaTia.Renbevia.Presentation.Presenter
{
	public interface IScorePresenter : IPresenter
	{
		IScoreUseCase ScoreUseCase { get; }
	}
}
