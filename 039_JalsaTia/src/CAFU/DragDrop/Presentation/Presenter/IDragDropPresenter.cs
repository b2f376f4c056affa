#region Namespace
using CAFU.Core.Presentation.Presenter;
using CAFU.DragDrop.Domain.UseCase;

#endregion

namespace CAFU.DragDrop.Presentation.Presenter
{
    /// <summary>
    /// ドラッグ&ドロップに対するプレゼンター
    /// </summary>
    public interface IDragDropPresenter : IPresenter
    {
        /// <summary>
        /// ドラッグ&ドロップに対するユースケース
        /// </summary>
        IDragDropUseCase DragDropUseCase { get; }
    }
}
