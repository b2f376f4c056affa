/*
 * Scene controller for the challenge, a CAFU Controller parameterized with
 * TransportGasChallengePresenter and its Factory. In OnStart it plays looping music, starts the
 * presenter when the start sequence ends, and moves to the result scene when the finish sequence
 * ends.
 */
using CAFU.Core.Presentation.View;
using CAFU.Core.Presentation.View.Bridge;
using JalsaTia.Common.Context;
using JalsaTia.Common.Systems;
using JalsaTia.Renbevia.Application.Enumerates;
using JalsaTia.Renbevia.Presentation.Presenter;
using UnityEngine;
using UnityEngine.SceneManagement;
using UniRx;
using CAFU.Music.Presentation.Presenter;
using JalsaTia.Common.PunctualBand.Presentation.Presenter;

namespace JalsaTia.Renbevia.Presentation.View.TransportGasChallenge
{
    /// <summary>
    ///     大人コントローラ。
    /// </summary>
    public class Controller : Controller<Controller, TransportGasChallengePresenter, TransportGasChallengePresenter.Factory>
    {
        protected override void OnStart()
        {
            // Keeps the base controller's start-up ahead of the scene's own calls.
            base.OnStart();

            // Passing queue fades the track in; the same track already playing carries on.
            this.GetPresenter().PlayMusic(MusicName.TransportGas, isLoop: true, queue: true);
            
            this.GetPresenter()
                .OnEndStartAsObservable()
                .Subscribe(_ => this.GetPresenter().Start());
            
            this.GetPresenter()
                .OnEndFinishAsObservable()
                .Subscribe(_ => this.GetPresenter().TransitionToResultScene());
        }
    }
}
