/*
 * Runs the grading screen as a sequence of boards. It queues looping title music and loads and
 * starts the grading presenter. For each grading step the presenter emits, it begins the matching
 * board and asks the presenter for the next step when that board ends.
 */
using CAFU.Core.Presentation.View;
using CAFU.Music.Presentation.Presenter;
using JalsaTia.Solbevio.Application.Enumerates;
using JalsaTia.Solbevio.Presentation.Presenter.Grading;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityModule;
using UnityEngine.Playables;
using UniRx;
using UniRx.Triggers;
using SolbevioFirebaseAnalytics = JalsaTia.Solbevio.Utility.FirebaseAnalytics;
using JalsaTia.Common.FirebaseAnalytics.Utility;

namespace JalsaTia.Solbevio.Presentation.View.Grading
{
    public class Controller : Controller<Controller, GradingPresenter, GradingPresenter.Factory>
    {
        /// <summary>
        /// These boards are indexed by the integer value of GradingStep, so their order must match
        /// the enum; for example, a step with value 2 uses gradingBoards[2].
        /// </summary>
        [SerializeField] private GradingBoard[] gradingBoards = default;

        protected override void Start()
        {
            base.Start();

            SolbevioFirebaseAnalytics.Instance.LogEventShow("grading");

            // BGM再生
            this.GetPresenter().PlayMusic(MusicName.Title, isLoop: true, queue: true);

            var presenter = this.GetPresenter<GradingPresenter>();
            presenter.Load();
            presenter.Start().AddTo(this);

            presenter.GradingStepAsObservable
                .Subscribe(step =>
                {
                    ChangeGradingStep(step);
                })
                .AddTo(this);
        }

        private void ChangeGradingStep(GradingStep step)
        {
            int index = (int)step;

            // First() limits each board end to one NextStep call, and subscribing before Begin
            // catches an end signalled during Begin.
            gradingBoards[index].OnEndAsObservable.First().Subscribe(_ =>
            {
                this.GetPresenter().NextStep();
            }).AddTo(this);

            gradingBoards[index].Begin();
        }
    }
}
