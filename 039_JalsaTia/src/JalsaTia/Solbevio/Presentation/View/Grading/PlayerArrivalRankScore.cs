/*
 * Shows one player's arrival-rank score as "+N" text and fires a score-up animation after the
 * show-item timeline stops. The text subscription waits for the lazy-event hook start, while the
 * animation trigger is wired immediately in Start.
 */
using UnityEngine;
using UnityEngine.UI;
using CAFU.Core.Presentation.View;
using CAFU.LazyEventHook.Presentation.Presenter;
using TMPro;
using UniRx;
using JalsaTia.Solbevio.Presentation.Presenter;
using JalsaTia.Solbevio.Presentation.View.Game;
using JalsaTia.Solbevio.Presentation.View.Entry;
using JalsaTia.Solbevio.Presentation.View.Result;
using JalsaTia.Solbevio.Application.Enumerates;
using CAFU.Timeline.Presentation.Presenter;
using JalsaTia.Solbevio.Data.Entity;
using System;

namespace JalsaTia.Solbevio.Presentation.View.Grading
{
    [RequireComponent(typeof(TextMeshProUGUI))]
    public class PlayerArrivalRankScore : MonoBehaviour, IView
    {
        [SerializeField] private Animator rankUpAnimator;
        /// <summary>
        /// Player position; it also scales the animation delay so that players animate one after
        /// another.
        /// </summary>
        public int PlayerOrder = 0;

        private Animator RankUpAnimator { get { return rankUpAnimator; } }
        private TextMeshProUGUI Text { get; set; }

        void Start()
        {
            Text = GetComponent<TextMeshProUGUI>();
            this.GetPresenter<ILazyEventHookPresenter>()
                .StartedAsObservable
                .Subscribe(_ =>
                {
                    OnStarted();
                })
                .AddTo(this);
            this.GetPresenter()
                .GetPlayableDirector(TimelineName.Grading.ShowItem)
                .OnBehaviourStopAsObservable()
                .SelectMany(_ => Observable.Timer(TimeSpan.FromSeconds(PlayerOrder * 0.2f)))
                .Subscribe(_ =>
                {
                    RankUpAnimator.SetTrigger("ScoreUp");
                })
                .AddTo(this);
        }

        private void OnStarted()
        {
            this.GetPresenter<IPlayerItemPresenter>()
                .GetArrivalRankScoreAsObservable(PlayerOrder)
                .Subscribe(Render)
                .AddTo(this);
        }

        private void Render(int score)
        {
            // A score of 3, for example, renders as "+3".
            Text.text = string.Format("+{0}", score.ToString());
        }
    }
}
