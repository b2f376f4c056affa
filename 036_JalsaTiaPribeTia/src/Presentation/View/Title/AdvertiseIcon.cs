/*
 * Title-screen icon that shows a banner once its model has loaded and opens the title advertise
 * scene when pressed. Each model from the presenter is loaded first; the icon then registers with
 * event activation, takes the banner's icon texture and fires the Show animator trigger. Any error
 * while getting or loading the model destroys the icon's GameObject instead. The press
 * subscription is set up whether or not loading has finished.
 */
using System;
using CAFU.Core.Presentation.View;
using JalsaTia.Common.Advertise.Presentation.Presenter;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityModule;

namespace JalsaTia.PribeTia.Presentation.View.Title
{
    public class AdvertiseIcon : UIBehaviour, IView
    {
        private const string TRIGGER_NAME_SHOW = "Show";

        private const float DURATION_SECONDS_ACTIVATE_BUTTON = 1.0f;
        
        protected override void Start()
        {
            base.Start();

            this.GetPresenter()
                .GetBannerModelAsObservable()
                .SelectMany( bannerModel => bannerModel.LoadAsObservable() )
                .Subscribe(
                    ( bannerModel ) =>
                    {
                        this.RegisterEventActivationHandler();

                        // アイコン表示
                        GetComponent<RawImage>().texture = bannerModel.Icon.Value;
                        GetComponent<Animator>().SetTrigger( TRIGGER_NAME_SHOW );
                    }, 
                    exception =>
                    {
                        // バナーを削除する
                        Destroy( this.gameObject );
                    })
                .AddTo( this );

            // タップ時の処理
            this.OnPointerDownAsObservable()
                .ThrottleFirst( TimeSpan.FromSeconds( DURATION_SECONDS_ACTIVATE_BUTTON ) )
                .Subscribe( _ =>
                {
                    // ThrottleFirst lets one press through per second, so presses at 0, 0.4 and
                    // 1.2 s give sounds and scene loads at 0 and 1.2 s.
                    GetComponent<AudioSource>().Play();
                    
                    // タイトル広告のシーンをロードする
                    this.GetPresenter().LoadTitleAdvertiseScene();
                } )
                .AddTo( this );
        }
    }
}
