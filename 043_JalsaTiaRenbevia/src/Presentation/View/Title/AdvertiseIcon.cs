/*
 * Shows an advertising icon on the title screen once its banner texture loads, and opens the title
 * advertise scene when it is pressed. Start registers the event activation handler and then sets
 * up two separate streams. One carries the loaded banner into the RawImage and Animator. The other
 * sends throttled presses to the presenter.
 */
using System;
using CAFU.Core.Presentation.View;
using JalsaTia.Common.Advertise.Domain.Model;
using JalsaTia.Common.Advertise.Presentation.Presenter;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UniRx;
using UniRx.Triggers;
using UnityModule;

namespace JalsaTia.Renbevia.Presentation.View.Title
{
    public class AdvertiseIcon : UIBehaviour, IView
    {
        // アニメーションのTrigger
        private const string TRIGGER_NAME_SHOW = "Show";

        // 二度押し禁止の時間
        private const float DURATION_SECONDS_ACTIVATE_BUTTON = 1.0f;
        
        protected override void Start()
        {
            base.Start();
            
            this.RegisterEventActivationHandler();
            StartObserving();
        }

        private void StartObserving()
        {
            // バナーがロードされたら表示
            this.GetPresenter().GetBannerModelAsObservable()
                .SelectMany(bannerModel => bannerModel.LoadIconAsObservable())
                .Subscribe(texture =>
                {
                    // SelectMany loads one icon for each banner model emitted. Each texture
                    // replaces the one already on the RawImage, and then the Show trigger plays
                    // the animation.
                    GetComponent<RawImage>().texture = texture;
                    
                    GetComponent<Animator>().SetTrigger(TRIGGER_NAME_SHOW);
                })
                .AddTo(this);

            // ボタンをタップしたら、広告を表示
            this.OnPointerDownAsObservable()
                .ThrottleFirst(TimeSpan.FromSeconds(DURATION_SECONDS_ACTIVATE_BUTTON))
                .Subscribe(_ =>
                {
                    // ThrottleFirst lets one press through and drops any further presses for one
                    // second. Presses at 0.0 s, 0.4 s and 1.2 s open the scene at 0.0 s and at 1.2
                    // s.
                    this.GetPresenter().LoadTitleAdvertiseScene();
                })
                .AddTo(this);
        }
    }
}
