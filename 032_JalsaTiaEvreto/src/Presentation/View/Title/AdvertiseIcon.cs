/*
 * Shows an advertisement icon on the title screen. It subscribes to the presenter's banner model
 * stream and loads each banner's icon texture. It puts the texture into the RawImage and fires the
 * Animator's Show trigger. Any pointer down on the icon loads the title advertise scene.
 */
using System;
using CAFU.Core.Presentation.View;
using JalsaTia.Common.Advertise.Presentation.Presenter;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace JalsaTia.Evreto.Presentation.View.Title
{
    /// <summary>
    /// 広告
    /// </summary>
    public class AdvertiseIcon : UIBehaviour , IView
    {
        #region const

        /// <summary>
        /// Must match a trigger parameter name in this object's Animator controller for SetTrigger
        /// to play the show animation.
        /// </summary>
        private const string TRIGGER_NAME_SHOW = "Show";

        #endregion

        #region MonoBehaviour Event

        protected override void Start()
        {
            base.Start();

            // Both subscriptions are set up here once, when Start runs.
            StartObserving();
        }

        #endregion

        #region Private Method

        private void StartObserving()
        {
            // アイコンテクスチャの取得
            // 広告情報を受け取る
            this.GetPresenter().GetBannerModelAsObservable()
                // アイコンテクスチャを取得する
                .SelectMany(bannerModel => bannerModel.LoadIconAsObservable())
                .Subscribe(texture =>
                {
                    // 情報をUIに反映する
                    this.GetComponent<RawImage>().texture = texture;

                    // 表示する
                    this.GetComponent<Animator>().SetTrigger(TRIGGER_NAME_SHOW);
                });
            
            // バナータップ処理
            this.OnPointerDownAsObservable()
                .Subscribe(_ =>
                {
                    // Every pointer down calls this. Unlike the button views, there is no
                    // throttle, tap wait or one-shot limit.
                    var presenter = this.GetPresenter();
                    presenter.LoadTitleAdvertiseScene();
                });
              
        }
        #endregion
    }
}
