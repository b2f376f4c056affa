using UnityEngine.SceneManagement;
using CAFU.Core.Presentation.Presenter;

namespace JalsaTia.Solbevio.Presentation.Presenter
{
    /// <summary>
    /// シーンを閉じるプレゼンター
    /// </summary>
    public interface IClosePresenter : IPresenter
    {
        /// <summary>
        /// シーンを閉じる
        /// </summary>
        void Close(Scene scene);
    }
}
