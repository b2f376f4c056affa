using CAFU.Core.Presentation.Presenter;
using JalsaTia.Renbevia.Domain.UseCase;

namespace JalsaTia.Renbevia.Presentation.Presenter
{
	/// <summary>
	/// プレゼント側が保持するPresenter
	/// </summary>
	public interface IEvaluationPresenter : IPresenter
	{
		/// <summary>
		/// 評価を見るUseCase
		/// </summary>
		IEvaluationUseCase EvaluationUseCase { get; }
	}
}
