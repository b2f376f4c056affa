#region Namespace
using CAFU.ScriptableModel.Domain.UseCase;
using JalsaTia.Solbevio.Domain.Model;
using UniRx;
#endregion

namespace JalsaTia.Solbevio.Presentation.Presenter
{
    /// <summary>
    ///プレイヤーキャラクターのプレゼンター
    /// </summary>
    public interface IPlayerCharacterPresenter : IPlayerPresenter
    {
        /// <summary>
        /// プレイヤーキャラクターの対応マップを操作するユースケース
        /// </summary>
        IScriptableModelMapUseCase<CharacterModel> CharacterMapUseCase { get; }
    }
}
