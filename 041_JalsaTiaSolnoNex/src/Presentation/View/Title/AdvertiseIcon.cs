/*
 * A title-screen icon that loads the title banner, shows its texture with an animation, and opens
 * the advertise scene when tapped. Both the banner unload and the icon texture's destruction are
 * tied to this object's OnDestroy. If loading fails, the icon destroys its own GameObject instead.
 */
using UnityModule;
using CAFU.Core.Presentation.View;
using JalsaTia.SolnoNex.Utility;
using JalsaTia.SolnoNex.Domain.Enumerates;
using UniRx;
using System;
using JalsaTia.Common.FirebaseAnalytics.Utility;
using JalsaTia.Common.Advertise.Presentation.Presenter;
using JalsaTia.Common.Advertise.Domain.Model;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityEngine;
using UniRx.Triggers;

namespace JalsaTia.SolnoNex.Presentation.View.Title
{
    public class AdvertiseIcon : UIBehaviour, IView
    {
        private const string TRIGGER_NAME_SHOW = "Show";

        private const float DURATION_SECONDS_ACTIVATE_BUTTON = 1.0f;

        protected override void Start()
        {
            base.Start();

            // タイトル画面用バナー読み込み
            this.GetPresenter().GetBannerModelAsObservable()
                .Do(bannerModel =>
                {
                    // 破棄時にタイトル画面用バナーをアンロードする
                    this.OnDestroyAsObservable()
                        .Subscribe(_ =>
                        {
                            // This runs before the load starts, so the banner is still unloaded on
                            // destroy even when the load never finishes.
                            bannerModel.Unload();
                        });
                })
                .SelectMany(bannerModel => bannerModel.LoadAsObservable().Take(1))
                .Subscribe(bannerModel =>
                {
                    // イベント許可
                    this.RegisterEventActivationHandler();

                    // タップされた時の動作登録
                    RegisterOnPointerDown();

                    // アイコン入れ替え
                    GetComponent<RawImage>().texture = bannerModel.Icon.Value;

                    // アイコン表示ON
                    GetComponent<Animator>().SetTrigger(TRIGGER_NAME_SHOW);

                    // 破棄時にアイコンを削除する
                    this.OnDestroyAsObservable()
                        .Subscribe(_ =>
                        {
                            // The icon texture is destroyed apart from Unload, and this handler
                            // exists only after a successful load.
                            Destroy(bannerModel.Icon.Value);
                        });

                }, exception =>
                {
                    // On failure the whole icon is removed, so no tap handler is ever registered
                    // for it.
                    Destroy(gameObject);
                })
                .AddTo(this);
        }

        private void RegisterOnPointerDown()
        {
            // ThrottleFirst accepts one press and then ignores presses for a second. For example,
            // presses at 0.0s and 0.5s open the advertise scene once.
            this.OnPointerDownAsObservable()
                .ThrottleFirst(System.TimeSpan.FromSeconds(DURATION_SECONDS_ACTIVATE_BUTTON))
                .Subscribe(_ =>
                {
                    // タップ音再生
                    GetComponent<AudioSource>().Play();

                    // 遷移開始
                    this.GetPresenter().LoadTitleAdvertiseScene();
                })
                .AddTo(this);
        }
    }
}
