/*
 * Runs the shop scene. Start logs a show event, deactivates input, plays game music, loads and
 * starts the shop presenter, and subscribes to timeline callbacks. Once the lazy event hook
 * starts, OnStarted picks which show timeline to play from the player's money. When either show
 * timeline stops, OnShown informs the presenter and re-activates input for a human player only.
 * The item-get timeline's stop closes the scene a second later. ViewExtention gives every view the
 * controller's single shop presenter.
 */
using UnityEngine;
using UniRx;
using UniRx.Triggers;
using CAFU.Core.Presentation.View;
using CAFU.LazyEventHook.Presentation.Presenter;
using CAFU.Music.Presentation.Presenter;
using CAFU.Routing.Presentation.Presenter;
using CAFU.Timeline.Presentation.Presenter;
using CAFU.TurnBasedStrategy.Presentation.Presenter;
using JalsaTia.Solbevio.Application.Enumerates;
using JalsaTia.Solbevio.Presentation.Presenter;
using JalsaTia.Solbevio.Presentation.Presenter.Shop;
using TimelineEntity = JalsaTia.Solbevio.Data.Entity.TimelineEntity;
using FirebaseAnalyticsUtility = JalsaTia.Solbevio.Utility.FirebaseAnalytics;
using JalsaTia.Common.FirebaseAnalytics.Utility;
using Presentation.Presenter;
using UnityModule;

namespace JalsaTia.Solbevio.Presentation.View.Shop
{
    public class Controller : CAFU.Core.Presentation.View.Controller<Controller, ShopPresenter, ShopPresenter.Factory>
    {
        protected override void Start()
        {
            base.Start();
            
            // Only the one- and three-button shop scenes log a show event; any other scene skips
            // it.
            if (gameObject.scene.name == "Solbevio_Shop1Button")
            {
                FirebaseAnalyticsUtility.Instance.LogEventShow("shop1");
            }
            else if (gameObject.scene.name == "Solbevio_Shop3Button")
            {
                FirebaseAnalyticsUtility.Instance.LogEventShow("shop3");
            }

            // Input stays off until OnShown, which turns it back on only when the current player
            // is not a CPU.
            EventActivator.Instance.Deactivate();
            this.GetPresenter().PlayMusic(MusicName.Game);

            this.GetPresenter<ILazyEventHookPresenter>().StartedAsObservable
                .Subscribe(_ => 
                {
                    this.OnStarted();
                })
                .AddTo(this);

            this.GetPresenter().Load();

            // Start returns a disposable, bound to this component so it ends when the object is
            // destroyed.
            this.GetPresenter().Start()
                .AddTo(this);

            // Closes this scene one second after the item-get timeline stops.
            this.GetPresenter<ICommonPlayableDirectorPresenter>().GetItemGetPlayableDirector()
                .OnBehaviourStopAsObservable()
                .Delay(System.TimeSpan.FromSeconds(1.0f))
                .Subscribe(_ => 
                {
                    this.GetPresenter<IClosePresenter>().Close(gameObject.scene);
                })
                .AddTo(this);

            // Both show timelines end in the same OnShown, so whichever one OnStarted played
            // completes the show.
            this.GetPresenter().GetPlayableDirector(TimelineName.Shop.Show)
                .OnBehaviourStopAsObservable()
                .Subscribe(_ => 
                {
                    OnShown();
                })
                .AddTo(this);
            
            this.GetPresenter().GetPlayableDirector(TimelineName.Shop.ShowNoSaving)
                .OnBehaviourStopAsObservable()
                .Subscribe(_ => 
                {
                    OnShown();
                })
                .AddTo(this);
        }

        private void OnStarted()
        {
            int money = this.GetPresenter<IPlayerPresenter>().GetCurrentPlayer().Money;
            // Money outside the item price range plays Show, and money inside it, bounds included,
            // plays ShowNoSaving. With prices 100 to 300, money 50 or 400 plays Show, while 100,
            // 200 or 300 plays ShowNoSaving.
            if (money > this.GetPresenter().GetMaximumPriceFromItemList() 
                || money < this.GetPresenter().GetMinimumPriceFromItemList()
            )
            {
                this.GetPresenter().GetPlayableDirector(TimelineName.Shop.Show).Play();
            }
            else
            {
                this.GetPresenter().GetPlayableDirector(TimelineName.Shop.ShowNoSaving).Play();
            }
        }

        private void OnShown()
        {
            this.GetPresenter().OnShown();
            
            if (!this.GetPresenter<IPlayerPresenter>().GetCurrentPlayer().IsCPU)
            {
                EventActivator.Instance.Activate();
            }
        }
    }
    
    public static class ViewExtention
    {
        /// <summary>
        /// Ignores the view argument and reads the controller's static instance, so it needs a shop
        /// Controller to exist.
        /// </summary>
        public static ShopPresenter GetPresenter(this IView view)
        {
            return CAFU.Core.Presentation.View.Controller<Controller, ShopPresenter, ShopPresenter.Factory>.Instance.Presenter;
        }
    }
}
