/*
 * Extends the shared punctual band for this game: it shows the start banner when the tutorial
 * unloads and the finish banner when the timer finishes.
 */
using CAFU.Core.Presentation.View;
using UniRx;
using UnityEngine;
using CAFU.Timer.Presentation.Presenter;
using JalsaTia.Common.PunctualBand.Presentation.Presenter;

namespace JalsaTia.PribeTia.Presentation.View.Udon
{
    public class PunctualBand : global::JalsaTia.Common.PunctualBand.Presentation.View.PunctualBand.PunctualBand
    {
        protected override void Start()
        {
            // The base setup runs before these subscriptions are added.
            base.Start();

            //チュートリアルからゲームへスタートする
            this.GetPresenter().OnUnloadTutorialAsObservable()
                .Subscribe(_ => ShowStart())
                .AddTo(this);

            //ゲームを終了する
            var timerPresenter = this.GetPresenter<ITimerPresenter>();
            timerPresenter.GetTimerFinishedObservable()
                .Subscribe(_ => ShowFinish());
        }

        /// <summary>
        /// The base class gets its band presenter through this override.
        /// </summary>
        protected override IPunctualBandPresenter ResolvePresenter()
        {
            return this.GetPresenter();
        }
    }
}
