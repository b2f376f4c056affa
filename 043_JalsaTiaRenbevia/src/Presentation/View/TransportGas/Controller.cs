/*
 * Drives the gas transport game scene from presenter events. The end of the opening sequence
 * starts the game, all houses being correct ends it, and the end of the finish sequence moves to
 * the result scene. The scene music starts during OnStart.
 */
using CAFU.Core.Presentation.View;
using CAFU.Core.Presentation.Presenter;
using CAFU.Core.Domain.Model;
using JalsaTia.Common.Button.Application.Presenter;
using JalsaTia.Common.Button.Presentation.View;
using JalsaTia.Common.PunctualBand.Presentation.Presenter;
using JalsaTia.Renbevia.Application.Enumerates;
using static JalsaTia.Renbevia.Data.Entity.TimelineEntity;
using CAFU.Music.Presentation.Presenter;
using JalsaTia.Renbevia.Presentation.Presenter;
using UnityEngine;
using UniRx;

namespace JalsaTia.Renbevia.Presentation.View.TransportGas
{
    public class Controller : Controller<Controller, TransportGasPresenter, TransportGasPresenter.Factory>
    {
        protected override void OnStart()
        {
            base.OnStart();
            
            // These handlers are subscribed in OnStart, so events raised before it runs are not
            // received.
            this.GetPresenter().OnEndStartAsObservable().Subscribe(_ =>
            {
                this.GetPresenter().GameStart();
            });
            
            this.GetPresenter().OnAllHouseCorrectAsObservable()
                .Subscribe(_ =>
                {
                    this.GetPresenter().EndGame();
                }).AddTo(this);
            
            this.GetPresenter().PlayMusic(MusicName.TransportGas, true);
            
            this.GetPresenter().OnEndFinishAsObservable().Subscribe(_ =>
            {
                this.GetPresenter().TransitionToResultScene();
            });

        }
    }
}
