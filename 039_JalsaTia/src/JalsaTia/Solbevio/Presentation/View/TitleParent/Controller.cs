/*
 * Starts the parents scene by logging it, activating events and playing its Show timeline; when
 * the Hide timeline stops, the scene is unloaded.
 */
using CAFU.Core.Presentation.View;
using JalsaTia.Solbevio.Presentation.Presenter;
using JalsaTia.Solbevio.Domain.Model;
using JalsaTia.Solbevio.Application.Enumerates;
using JalsaTia.Solbevio.Data.Entity;
using UniRx;
using UniRx.Triggers;
using UnityModule;
using CAFU.Timeline.Presentation.Presenter;
using System;
using JalsaTia.Solbevio.Presentation.Presenter.Title;
using JalsaTia.Common.FirebaseAnalytics.Utility;
using JalsaTia.Solbevio.Utility;

namespace JalsaTia.Solbevio.Presentation.View.TitleParent
{
    public class Controller : Controller< Controller, TitleParentPresenter, TitleParentPresenter.Factory>
    {
        protected override void     OnStart( )
        {
            base.OnStart();

            FirebaseAnalytics.Instance.LogEventShow( "title_parent");

            Singleton<EventActivator>.Instance.Activate( );

            // The Hide handler is subscribed before Show is played, so each later stop of Hide,
            // whatever starts it, unloads the scene.
            this.GetPresenter( ).GetPlayableDirector( TimelineName.TitleParents.Hide).OnBehaviourStopAsObservable( )
                .Subscribe(_ =>
                {
                    this.GetPresenter().UnloadScene();
                })
                .AddTo( this );

            this.GetPresenter( ).GetPlayableDirector( TimelineName.TitleParents.Show).Play( );
        }
    }
}
