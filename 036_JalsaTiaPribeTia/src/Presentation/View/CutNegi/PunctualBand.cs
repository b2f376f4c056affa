/*
 * Extends the shared band view for this game. Besides the base setup, it shows the start band when
 * the tutorial unloads and the finish band when the timer ends. ResolvePresenter gives the base
 * class this game's presenter.
 */
using CAFU.Timer.Presentation.Presenter;
using JalsaTia.Common.PunctualBand.Presentation.Presenter;
using JalsaTia.Common.PunctualBand.Presentation.View.PunctualBand;
using UniRx;
using UnityEngine;

namespace JalsaTia.PribeTia.Presentation.View.CutNegi
{
    public class PunctualBand : global::JalsaTia.Common.PunctualBand.Presentation.View.PunctualBand.PunctualBand
    {
        protected override void Start()
        {
            base.Start();
            this.GetPresenter().OnUnloadTutorialAsObservable()
               .Subscribe(_ => ShowStart()).AddTo(this);

            ITimerPresenter timer = CAFU.Core.Presentation.View.ViewExtension.GetPresenter<ITimerPresenter>(this);
            timer.GetTimerFinishedObservable().Subscribe(_ => ShowFinish());
        }

        protected override IPunctualBandPresenter ResolvePresenter()
        {
            return this.GetPresenter();
        }
    }
}
