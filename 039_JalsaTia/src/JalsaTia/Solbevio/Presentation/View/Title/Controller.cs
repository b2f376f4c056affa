/*
 * Sets up the title scene and makes its presenter available to the title views. On start it logs
 * the screen, limits input to one touch, turns event activation on, starts the title music and
 * loads the advertisement. Event activation is turned on again each time the parents scene is
 * unloaded.
 */
using CAFU.Core.Presentation.View;
using UnityEngine;
using JalsaTia.Solbevio.Presentation.Presenter.Title;
using JalsaTia.Solbevio.Domain.Model;
using UniRx;
using Presentation.Presenter;
using UnityModule;
using JalsaTia.Solbevio.Application.Enumerates;
using CAFU.Music.Presentation.Presenter;
using JalsaTia.Common.Advertise.Presentation.Presenter;
using JalsaTia.Common.FirebaseAnalytics.Utility;
using JalsaTia.Solbevio.Utility;
using System;

namespace JalsaTia.Solbevio.Presentation.View.Title
{
    public class Controller : Controller< Controller, TitlePresenter, TitlePresenter.Factory>
    {
        protected override void     OnStart( )
        {
            base.OnStart();

            FirebaseAnalytics.Instance.LogEventShow( "title");

            // With multi-touch off, only one finger drives the UI, so two buttons cannot be
            // pressed at the same time.
            Input.multiTouchEnabled = false;
            
            Singleton<EventActivator>.Instance.Activate( );

            this.GetPresenter( ).PlayMusic( MusicName.Title, true, true );

            this.GetPresenter( ).OnUnloadTitleParentsSceneAsObservable( )
                .Subscribe(_ =>
                {
                    Singleton<EventActivator>.Instance.Activate( );
                })
                .AddTo( this );

            this.LoadAdvertise( );
        }

        private void    LoadAdvertise( )
        {
            // The action is registered before LoadAdvertise runs, and its empty callback means
            // nothing extra happens here when it fires.
            this.GetPresenter( ).RegisterAdvertiseAction( "solbevio_title", ( ) => { }, FirebaseAnalytics.Instance.GetPavilionName( ), "title" );
            this.GetPresenter( ).LoadAdvertise( );
        }
    }

    public static class ViewExtention
    {
        /// <summary>
        /// Every title view that calls GetPresenter() gets the presenter held by the Controller
        /// singleton, so that instance must exist first.
        /// </summary>
        public static TitlePresenter   GetPresenter( this IView view ) => Controller.Instance.Presenter;
    }
}
