/*
 * A practice-screen button that starts the pour-lorvora game. After a pointer-down and a tap, it
 * plays the voice clip and waits out the clip's length. It then logs the tap and calls the
 * presenter, in that order. Event-activation registration comes before the tap subscription.
 */
using CAFU.Core.Presentation.View;
using UnityEngine;
using UnityEngine.EventSystems;
using UniRx;
using UniRx.Triggers;
using UnityModule;
using JalsaTia.SolnoNex.Utility;
using JalsaTia.Common.Button.Presentation.View;
using JalsaTia.Common.FirebaseAnalytics.Utility;

namespace JalsaTia.SolnoNex.Presentation.View.Practice
{
    public class ButtonPourLorvora : UIBehaviour, IButtonView, IView
    {
        [SerializeField]
        private AudioSource voiceAudioSource;
        private AudioSource VoiceAudioSource => voiceAudioSource;

        protected override void Start()
        {
            base.Start();

            // イベント登録
            this.RegisterEventActivationHandler();

            // ボタンタップ
            this.OnPointerDownAsObservable()
                .SelectMany(_ => this.TapAsObservable())
                .SelectMany(_ =>
                {
                    VoiceAudioSource.Play();
                    // The delay equals the assigned clip's length, so the scene change starts only
                    // after the voice has finished playing.
                    return Observable.ReturnUnit()
                        .Delay(System.TimeSpan.FromSeconds(VoiceAudioSource.clip.length));
                })
                .Subscribe(_ =>
                {
                    // ログ送信
                    FirebaseAnalytics.Instance.LogEventTap("practice", "pour_lorvora");

                    // ボタンタップ時の処理
                    this.GetPresenter().OnButtonPourLorvoraClick();
                });
        }
    }
}
