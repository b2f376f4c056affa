/*
 * Mining-gas scene controller: once the presenter reports every gas cloud picked, it waits two
 * seconds and asks the presenter to move to the next scene.
 */
using System;
using CAFU.Core.Presentation.View;
using CAFU.Timeline.Presentation.View;
using static JalsaTia.Renbevia.Application.Enumerates.TimelineName;
using static JalsaTia.Renbevia.Data.Entity.TimelineEntity;
using JalsaTia.Renbevia.Presentation.Presenter;
using UniRx;
using UnityEngine;
using UnityEngine.Serialization;

namespace JalsaTia.Renbevia.Presentation.View.MiningGas
{
    public class Controller : Controller<Controller, MiningGasPresenter, MiningGasPresenter.Factory>
    {
        protected override void OnStart()
        {
            base.OnStart();
            // The two-second gap follows the same all-picked stream that MiningGasView uses to
            // play its completion sound.
            this.GetPresenter().OnAllGasCloudPickedAsObservable()
                .Delay(TimeSpan.FromSeconds(2.0f))
                .Subscribe(_ =>
                {
                    this.GetPresenter().TransitionToNextScene();
                });
        }
    }
}
