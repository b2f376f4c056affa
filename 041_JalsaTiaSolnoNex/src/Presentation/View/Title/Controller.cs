/*
 * The title screen's controller. On start it disables multi-touch, activates event registration
 * and logs the view. It then registers a banner-click action under the title placement code,
 * starts loading the advertisement, and plays Morning music. On iPhone a banner click first passes
 * through a parental gate; on other platforms it calls OnClickBanner directly.
 */
using CAFU.Core.Presentation.View;
using CAFU.Music.Presentation.Presenter;
using JalsaTia.SolnoNex.Domain.Enumerates;
using JalsaTia.SolnoNex.Presentation.Presenter;
using JalsaTia.SolnoNex.Utility;
using UnityEngine;
using UnityModule;
using JalsaTia.Common.FirebaseAnalytics.Utility;
using JalsaTia.Common.ParentalGate.Presentation.Presenter;
using JalsaTia.Common.Advertise.Presentation.Presenter;
using UniRx;

namespace JalsaTia.SolnoNex.Presentation.View.Title
{
    public class Controller : Controller<Controller, TitlePresenter, TitlePresenter.Factory>
    {
        protected override void OnStart()
        {
            base.OnStart();

            // マルチタッチの無効化
            Input.multiTouchEnabled = false;

            // イベント登録を許可
            Singleton<EventActivator>.Instance.Activate();

            // ログ送信
            FirebaseAnalytics.Instance.LogEventShow("title");

            // タイトル画面用バナーの登録と取得
            this.GetPresenter().RegisterAdvertiseAction(Domain.Enumerates.Constants.ADVERTISEMENT_PLACE_CODE_TITLE, () =>
            {
                // iOSならペアレンタルゲートを挟む
                if (Application.platform == RuntimePlatform.IPhonePlayer)
                {
                    // A passed gate opens the banner link; the empty second action means a
                    // cancelled gate leaves the title screen as it is.
                    this.GetPresenter().OpenParentalGate(
                        () =>
                        {
                            // リンク遷移処理を呼ぶ
                            this.GetPresenter().OnClickBanner();
                        },
                        () => {},
                        FirebaseAnalytics.Instance.GetPavilionName(),
                        "title");

                    // Returning here skips the direct call below, so on iPhone the link opens only
                    // through the gate.
                    return;
                }
                
                // リンク遷移処理を呼ぶ
                this.GetPresenter().OnClickBanner();
            },
            FirebaseAnalytics.Instance.GetPavilionName(),
            "title");

            // 広告の読み込みを開始
            this.GetPresenter().LoadAdvertise();

            // BGM再生
            this.GetPresenter().PlayMusic(MusicName.Morning, true, false);
        }
    }
}
