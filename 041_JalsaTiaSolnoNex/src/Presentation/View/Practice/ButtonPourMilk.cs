/*
 * A practice-screen button that starts the pour-milk game. A pointer-down followed by a tap plays
 * the voice clip. After a delay equal to the clip's length, the button logs the tap and notifies
 * the practice presenter. It registers with the event-activation handler first.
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
    public class ButtonPourMilk : UIBehaviour, IButtonView, IView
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
                    // The assigned AudioSource must hold a clip, because its length in seconds
                    // becomes the wait before OnButtonPourMilkClick runs.
                    return Observable.ReturnUnit()
                        .Delay(System.TimeSpan.FromSeconds(VoiceAudioSource.clip.length));
                })
                .Subscribe(_ =>
                {
                    // ログ送信
                    FirebaseAnalytics.Instance.LogEventTap("practice", "pour_milk");

                    // ボタンタップ時の処理
                    this.GetPresenter().OnButtonPourMilkClick();
                });
        }
    }
}
