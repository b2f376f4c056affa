/*
 * Presenter contract that is notified through OnCurtainBackOpened when the back curtain opens.
 */
using CAFU.Core.Presentation.Presenter;

namespace JalsaTia.Torralia.Presentation.Presenter.Component
{
    public interface ICurtainBackAnimationPresenter : IPresenter
    {
        void OnCurtainBackOpened();
    }
}
