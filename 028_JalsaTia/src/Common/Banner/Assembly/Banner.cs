/*
 * Shows the downloaded banner texture in a RawImage and turns a press into a click that reaches
 * subscribers only after a pump animation. Start re-enables event activation, assigns
 * Banners.Instance.BannerImage and forwards OnClick to Manager's OnClickBanner. A press blocks
 * further input through the shared EventActivator, logs a tap and sets the "Pump" trigger.
 * OnEndPump then raises OnClick, so the click fires when OnEndPump runs, not at the press itself.
 */
using System;
using AccessorUtility;
using UniRx;
using UniRx.Triggers;
using UnityEngine.EventSystems;
using UnityModule;
using UnityEngine.UI;
using JalsaTia.Common.Banner.Model;
using JalsaTia.Gummi.Library;

namespace JalsaTia.Common.Banner.Assembly
{
    /// <summary>
    /// バナーを表示するクラスです。
    /// </summary>
    public class Banner : UIBehaviour, IAnimatorAccessor
    {
        /// <summary>
        /// バナー押下のEvent。
        /// </summary>
        public event Action OnClick;
        /// <summary>
        /// Animator: Trigger Name Pump.
        /// </summary>
        /// <remarks>パックン</remarks>
        private const string ANIMATOR_TRIGGER_NAME_PUMP = "Pump";

        /// <summary>
        /// Unityのイベントハンドラ。
        /// </summary>
        /// <returns>なし</returns>
        protected override void Start()
        {
            base.Start();
            // NOTE: This component must be activate.
            this.RegisterEventActivationHandler(true);
            // The texture is read once here, so a BannerImage assigned after Start is not shown.
            GetComponent<RawImage>().texture = Banners.Instance.BannerImage;
            // This adds the delegate value the property holds right now: assigning OnClickBanner
            // later does not change OnClick, and a null value leaves OnClick empty.
            OnClick += Manager.Instance.OnClickBanner;
            this.OnPointerDownAsObservable().Subscribe((data) => this.OnPointerDown(data));
        }
        /// <summary>
        /// バナーのパンプ（揺れるアニメーション）。
        /// </summary>
        /// <returns>なし</returns>
        private void Pump()
        {
            this.Animator().SetTrigger(ANIMATOR_TRIGGER_NAME_PUMP);
        }
        /// <summary>
        /// クリックされた時の処理。
        /// </summary>
        /// <returns>なし</returns>
        private void OnPointerDown(PointerEventData eventData)
        {
            // Blocks further input until Dialog's OnEndShow or OnEndHide calls Activate again, so
            // repeated presses during the pump are ignored.
            Singleton<EventActivator>.Instance.Deactivate();
            Gummi.Library.FirebaseAnalytics.LogEventTap("gummi", "dialog", "banner", "result_banner");
            Pump();
        }
        /// <summary>
        /// バナーのパンプ（揺れるアニメーション）の終了時の処理。
        /// </summary>
        /// <returns>なし</returns>
        public void OnEndPump()
        {
            // OnClick stays null when Manager had no OnClickBanner at Start.
            if (OnClick != null)
            {
                OnClick();
            }
        }

    }
}
