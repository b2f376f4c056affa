/*
 * Five seconds after the view wakes, it asks the Ceatec presenter to go to the title screen, with
 * no user input needed.
 */
using System;
using CAFU.Core.Presentation.View;
using JalsaTia.Solbevio.Presentation.Presenter.Ceatec;
using UniRx;

namespace JalsaTia.Solbevio.Presentation.View.Ceatec {

    public class Controller : Controller<Controller, CeatecPresenter, CeatecPresenter.Factory> {
        
        protected override void Awake() {

            base.Awake();

            // Observable.Timer emits once and then completes, so the transition is requested a
            // single time.
            Observable.Timer(TimeSpan.FromSeconds(5))
                .Subscribe(_ => {
                    this.GetPresenter<CeatecPresenter>().TransitToTitle();
                });

        }

    }

}
