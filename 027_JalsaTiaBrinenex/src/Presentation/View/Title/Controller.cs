/*
 * Sets up the title scene. It turns input off, logs the screen view, plays the main music, and
 * registers and loads the title advertisement. It turns input back on when the title Show timeline
 * stops or when the title parent scene is unloaded.
 */
using CAFU.Core.Presentation.View;
using CAFU.Music.Presentation.Presenter;
using CAFU.Timeline.Presentation.Presenter;
using JalsaTia.Common.Advertise.Presentation.Presenter;
using JalsaTia.Brinenex.Presentation.Presenter;
using JalsaTia.Brinenex.Domain.Enumerates;
using JalsaTia.Brinenex.Utility;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using UnityModule;

namespace JalsaTia.Brinenex.Presentation.View.Title
{
    public class Controller : Controller<Controller,
                                         TitlePresenter,
                                         TitlePresenter.Factory>
    {
#region Unity lifecycle methods
        protected override void OnStart()
        {
            base.OnStart();
            
            // Input stays off while the Show timeline plays; the timeline subscription below turns
            // it on again.
            Singleton<EventActivator>.Instance.Deactivate();
            
            FirebaseAnalytics.Instance.LogEventShow("title");
            
            this
                .Presenter
                .PlayMusic(MusicName.Main, true, true);
            
            // The banner click handler and the analytics names are registered before LoadAdvertise
            // is called below.
            this
                .Presenter
                .RegisterAdvertiseAction(
                    "brinenex_title",
                    this.Presenter.OnClickButtonBanner,
                    FirebaseAnalytics.Instance.GetPavilionName(),
                    "title"
                );
            
            this
                .Presenter
                .LoadAdvertise();
            
            this
                .Presenter
                .GetPlayableDirector(TimelineName.Title.Show)
                .OnBehaviourStopAsObservable()
                .Subscribe(_ => Singleton<EventActivator>.Instance.Activate())
                .AddTo(this);
                
            // Unloading the title parent scene also reactivates input, with the same call the Show
            // timeline path makes.
            this
                .Presenter
                .OnUnloadTitleParentSceneAsObservable()
                .Subscribe(_ => Singleton<EventActivator>.Instance.Activate())
                .AddTo(this);
        }
#endregion
    }
}
