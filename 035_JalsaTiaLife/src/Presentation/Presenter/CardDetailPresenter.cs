/*
 * Drives the card detail scene. GetLalapiCard looks up a card by the Index held in
 * ShowLalapiCardUseCase, the same property CardPresenter.OnTapCard sets before it loads this
 * scene. CloseScene plays the hide timeline and unloads Card_Detail only after that timeline
 * stops.
 */
using System;
using UniRx;
using UniRx.Triggers;
using UnityEngine.Playables;
using UnityEngine.SceneManagement;
using CAFU.Core.Presentation.Presenter;
using CAFU.Timeline.Presentation.Presenter;
using CAFU.Timeline.Domain.UseCase;
using CAFU.Routing.Domain.UseCase;
using JalsaTia.Life.Presentation.Presenter.Component;
using JalsaTia.Life.Domain.Model;
using JalsaTia.Life.Domain.UseCase;
using JalsaTia.Life.Data.Entity;
using JalsaTia.Life.Application.Enumerate;

namespace JalsaTia.Life.Presentation.Presenter
{
    public partial class CardDetailPresenter : IFirebaseAnalyticsPresenter, ITimelinePresenter<TimelineName.CardDetail, TimelineEntity.CardDetail>
    {
        #region Property

        /// <summary>
        /// Gets the timeline use case.
        /// </summary>
        public ITimelineUseCase<TimelineName.CardDetail, TimelineEntity.CardDetail> TimelineUseCase { get; private set; }

        /// <summary>
        /// Used only to unload Card_Detail once the hide timeline ends.
        /// </summary>
        private IRoutingUseCase RoutingUseCase { get; set; }

        private ILalapiCardUseCase GetLalapiCardUseCase { get; set; }

        private IShowLalapiCardUseCase ShowLalapiCardUseCase { get; set; }

        #endregion

        #region IFirebaseAnalyticsPresenter

        public string AnalyticsSceneName => "card_detail";

        #endregion

        #region Method

        /// <summary>
        /// Nothing starts when this scene opens.
        /// </summary>
        public void StartScene()
        {
        }

        public ILalapiCardModel GetLalapiCard()
        {
            // The card shown is chosen by the stored Index, not by an argument, so the index must
            // be set before this scene asks for its card.
            return GetLalapiCardUseCase.GetLalapiCard(ShowLalapiCardUseCase.Index);
        }

        public void CloseScene()
        {
            // LalapiCardUI.Hide実行
            var director = this.GetPlayableDirector(TimelineName.CardDetail.Hide);
            // Take(1) ends the subscription after the first stop, so UnloadScene runs once per
            // close.
            director.OnBehaviourStopAsObservable()
                .Take(1)
                .Subscribe(_ => RoutingUseCase.UnloadScene(SceneName.Card_Detail));
            // Play comes after the subscription, so the stop event of this run is caught.
            director.Play();
        }

        #endregion
    }
}
