/*
 * Runs the map bad-money scene. It logs a show event, loads and starts the presenter, and once the
 * presenter signals it has started, plays one of two timelines. A behaviour starting in that
 * timeline subtracts money and a behaviour stopping closes the scene, so both handlers depend on
 * how the chosen timeline's clips are laid out.
 */
using CAFU.Core.Presentation.View;
using JalsaTia.Solbevio.Presentation.Presenter.MapBadMoney;
using CAFU.Timeline.Presentation.Presenter;
using UnityEngine.Playables;
using UniRx.Triggers;
using JalsaTia.Solbevio.Application.Enumerates;
using JalsaTia.Solbevio.Presentation.Presenter;
using UnityEngine.UI;
using UniRx;
using UnityEngine;
using JalsaTia.Solbevio.Utility;
using OnGraphStopInformation = UniRx.Triggers.ObservablePlayableBehaviourTrigger.Information;
using OnBehaviourPlayInformation = UniRx.Triggers.ObservablePlayableBehaviourTrigger.Information;

namespace JalsaTia.Solbevio.Presentation.View.MapBadMoney
{
    public class Controller : Controller<Controller, MapBadMoneyPresenter, MapBadMoneyPresenter.Factory>
    {
        protected override void Start()
        {
            base.Start();
            FirebaseAnalytics.Instance.LogEventShow("map_bad_money");
            this.GetPresenter().Load();
            this.GetPresenter().Start().AddTo(this);

            this.GetPresenter().StartedAsObservable.Subscribe(_ =>
            {
                OnStarted();
            }).AddTo(this);
        }

        void OnStarted()
        {
            // If HasMasuConditionItemByCurrentPlayer is true, BadMoneySafe is chosen; otherwise
            // BadMoney is. The choice is made each time the started signal arrives.
            var timelineDirector = this.GetPresenter().HasMasuConditionItemByCurrentPlayer() 
                ? TimelinePresenterExtension.GetPlayableDirector(this.GetPresenter(), 
                                                                 TimelineName.MapBadMoney.BadMoneySafe)
                : TimelinePresenterExtension.GetPlayableDirector(this.GetPresenter(), 
                                                                 TimelineName.MapBadMoney.BadMoney);

            timelineDirector.OnBehaviourPlayAsObservable()
                .Subscribe(_ => 
                {
                    // OnSubtractMoney runs on every behaviour play in the chosen timeline.
                    this.GetPresenter().OnSubtractMoney();
                })
                .AddTo(this);

            timelineDirector.OnBehaviourStopAsObservable()
                .Subscribe(_ => 
                {
                    // This scene closes on a behaviour stop, not on a graph stop as the bad-back
                    // and bad-item scenes do.
                    this.GetPresenter().Close(gameObject.scene);
                })
                .AddTo(this);

            timelineDirector.Play();
        }
    }
    
    public static class ViewExtention
    {
        public static MapBadMoneyPresenter GetPresenter(this IView view)
            => Controller<Controller, MapBadMoneyPresenter, MapBadMoneyPresenter.Factory>.Instance.Presenter;
    }
}
