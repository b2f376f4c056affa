/*
 * Scene controller owning the DialogPresenter. It deactivates input events from start until the
 * Show animation finishes, and fires the model's close callback when destroyed.
 */
using CAFU.Core.Presentation.View;
using JalsaTia.Common.Dialog.Presentation.Presenter;
using UniRx;
using UnityModule;

namespace JalsaTia.Common.Dialog.Presentation.View.Dialog
{
    public class Controller : Controller<Controller, DialogPresenter, DialogPresenter.Factory>
    {
        protected override void OnStart()
        {
            base.OnStart();
            // Activated again only on Shown, when the Window's show clip ends.
            EventActivator.Instance.Deactivate();

            this.GetPresenter()
                .OnShownAsObservable()
                .Subscribe(_ => EventActivator.Instance.Activate());
        }

        protected override void OnDestroy()
        {
            this.GetPresenter().OnClose();
            base.OnDestroy();
        }
    }
}
