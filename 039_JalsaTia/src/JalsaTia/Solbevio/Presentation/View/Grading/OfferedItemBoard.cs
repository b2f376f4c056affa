/*
 * Plays the show timeline on Begin. When its behaviour stops, a correct or wrong mark appears for
 * each of three players in turn, and then the end is signalled.
 */
using UnityEngine;
using CAFU.Core.Presentation.View;
using CAFU.Timeline.Presentation.Presenter;
using UniRx;
using UniRx.Triggers;
using JalsaTia.Solbevio.Application.Enumerates;
using JalsaTia.Solbevio.Data.Entity;
using System;
using JalsaTia.Solbevio.Presentation.Presenter;

namespace JalsaTia.Solbevio.Presentation.View.Grading
{
    public class OfferedItemBoard : GradingBoard
    {
        /// <summary>
        /// Indexed by player position 0 to 2, so it needs at least three entries.
        /// </summary>
        [SerializeField] private Animator[] markAnimators;

        private Animator[] MarkAnimators { get { return markAnimators; } }

        void Start()
        {
            this.GetPresenter()
                .GetPlayableDirector(TimelineName.Grading.Show)
                .OnBehaviourStopAsObservable()
                .Subscribe(_ =>
                {
                    ShowOfferedItemGrading();
                })
                .AddTo(this);
        }

        public override void Begin()
        {
            this.GetPresenter()
                .GetPlayableDirector(TimelineName.Grading.Show)
                .Play();
        }

        private void ShowOfferedItemGrading()
        {
            int playerCount = 3;
            for (int i = 0; i < playerCount; i++)
            {
                var success = this.GetPresenter().HasOfferedItem(this.GetPresenter().GetPlayerId(i));
                // Copied because the lambda would otherwise capture the shared loop variable and
                // read 3 by the time the timers fire.
                var index = i;
                // Delays are 0, 0.5 and 1 second for positions 0, 1 and 2.
                Observable.Timer(TimeSpan.FromSeconds(i*0.5f))
                    .Subscribe(_ =>
                    {
                        MarkAnimators[index].SetTrigger(success ? "Correct" : "Wrong");
                    });
            }
            Observable.Interval(TimeSpan.FromSeconds(3))
                .Subscribe(_ =>
                {
                    OnEndSubject.OnNext(Unit.Default);
                });
        }
    }
}
