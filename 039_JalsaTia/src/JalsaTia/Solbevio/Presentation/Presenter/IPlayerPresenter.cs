#region Namespace
using CAFU.Core.Presentation.Presenter;
using CAFU.TurnBasedStrategy.Domain.UseCase;
using JalsaTia.Solbevio.Domain.UseCase;
#endregion

namespace JalsaTia.Solbevio.Presentation.Presenter
{
    /// <summary>
    /// プレイヤーに関するプレゼンター
    /// </summary>
    public interface IPlayerPresenter : IPresenter
    {
        IPlayerMapUseCase PlayerMapUseCase { get; }

        /// <summary>
        /// Resolves to JalsaTia.Solbevio.Domain.Model.RoundTurnModel, not the
        /// CAFU.TurnBasedStrategy type that IRoundTurnPresenter uses.
        /// </summary>
        IRoundTurnUseCase<Domain.Model.RoundTurnModel> RoundTurnUseCase { get; }

        ITurnStateUseCase TurnStateUseCase { get; }

    }
}
