/*
 * Declares a presenter exposing the round and turn use case, bound to the RoundTurnModel from
 * CAFU.TurnBasedStrategy.Domain.Model.
 */
#region Namespace
using CAFU.Core.Presentation.Presenter;
using CAFU.TurnBasedStrategy.Domain.Model;
using CAFU.TurnBasedStrategy.Domain.UseCase;
#endregion

namespace CAFU.TurnBasedStrategy.Presentation.Presenter
{
    public interface IRoundTurnPresenter : IPresenter
    {
        /// <summary>
        /// プレイヤーのターン（周）を取り扱うユースケース
        /// </summary>
        IRoundTurnUseCase<RoundTurnModel> RoundTurnUseCase { get; }
    }
}
