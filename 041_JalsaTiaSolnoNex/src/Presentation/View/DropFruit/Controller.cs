/*
 * Runs the fruit-drop scene: after the base start it deactivates the shared EventActivator, logs a
 * screen view and sets up the evaluation. It starts the game when the opening ends. When all
 * correct fruit is in, it logs the elapsed seconds as the score and ends the game. The tutorial
 * and the Fruit music begin only after these subscriptions are in place.
 */
using System;
using UnityEngine;
using CAFU.Core.Presentation.View;
using CAFU.Music.Presentation.Presenter;
using UnityModule;
using UniRx;
using JalsaTia.SolnoNex.Domain.Enumerates;
using JalsaTia.SolnoNex.Presentation.Presenter;
using JalsaTia.SolnoNex.Utility;
using JalsaTia.Common.PunctualBand.Presentation.Presenter;
using JalsaTia.Common.FirebaseAnalytics.Utility;

namespace JalsaTia.SolnoNex.Presentation.View.DropFruit
{
    public class Controller : Controller<Controller, DropFruitPresenter, DropFruitPresenter.Factory>
    {
        protected override void OnStart()
        {
            base.OnStart();

            Singleton<EventActivator>.Instance.Deactivate();

            FirebaseAnalytics.Instance.LogEventShow("drop_fruit");

            this.GetPresenter().InitializeEvaluation();

            this.GetPresenter()
                .OnEndStartAsObservable()
                .Subscribe(_ => this.GetPresenter().GameStart())
                .AddTo(this);

            this.GetPresenter()
                .OnDropAllCorrectFruitAsObservable()
                .Subscribe(_ =>
                {
                    // The score is logged before GameOver, with GetSeconds cast to long so any
                    // fraction is dropped, e.g. 42.9 becomes 42.
                    FirebaseAnalytics.Instance.LogEventScore("drop_fruit", (long)this.GetPresenter().GetSeconds());
                    this.GetPresenter().GameOver();
                });

            this.GetPresenter().Tutorial();
            this.GetPresenter().PlayMusic(MusicName.Fruit, true);
        }
    }

    public static class ViewExtension
    {
        /// <summary>
        /// Returns the DropFruit Controller instance's presenter whichever view calls it.
        /// </summary>
        public static DropFruitPresenter GetPresenter(this IView view)
        {
            return Controller.Instance.Presenter;
        }
    }
}
