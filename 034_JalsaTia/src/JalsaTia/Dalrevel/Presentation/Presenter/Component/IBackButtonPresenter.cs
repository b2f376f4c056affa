/*
 * Contract for a back-button presenter with an enable flag and a tap handler; it also carries an
 * analytics scene name through IFirebaseAnalyticsPresenter.
 */
using CAFU.Core.Presentation.Presenter;

namespace JalsaTia.Dalrevel.Presentation.Presenter.Component
{
    /// <summary> 遷移元に戻るボタンプレゼンタークラスのインターフェース(ButtonBackComponent) </summary>
    public interface IBackButtonPresenter : IPresenter, IFirebaseAnalyticsPresenter
    {
        /// <summary> もどるボタン有効 </summary>
        bool ButtonBackEnabled { get; set; }

        void OnTapButtonBack();
    }
}
