/*
 * Forwards the curtain-opened signal to the presenter.
 */
using CAFU.Core.Presentation.View;
using JalsaTia.Torralia.Presentation.Presenter.Component;
using UnityEngine;
using UnityEngine.EventSystems;

namespace JalsaTia.Torralia.Presentation.View.Component
{
    public class CurtainBackAnimation : UIBehaviour, IView
    {
        /// <summary>
        /// Looks up the curtain back animation presenter on each call and passes the event on.
        /// </summary>
        private void OnCurtainBackOpened()
        {
            this.GetPresenter<ICurtainBackAnimationPresenter>().OnCurtainBackOpened();
        }
    }
}
