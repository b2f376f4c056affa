/*
 * Declares a presenter exposing two model-map use cases, each mapping int keys to models: one for
 * ItemTypeVoiceModel and one for FakerTypeVoiceModel.
 */
#region Namespace
using CAFU.Core.Presentation.Presenter;
using CAFU.ScriptableModel.Domain.UseCase;
using JalsaTia.Solbevio.Domain.Model;
#endregion

namespace Presentation.Presenter
{
    /// <summary>
    /// 屋台のボイスを扱うプレゼンター
    /// </summary>
    public interface IFakerVoicePresenter : IPresenter
    {
        IScriptableModelMapUseCase<ItemTypeVoiceModel> GetItemTypeVoiceMapUseCase { get; }

        IScriptableModelMapUseCase<FakerTypeVoiceModel> FakerTypeVoiceMapUseCase { get; }
    }
}
