/*
 * A practice-screen button that starts the drop-fruit game. A pointer-down followed by a tap plays
 * a voice clip and waits for the clip's full length. Only then does it log the tap and call the
 * practice presenter. The button registers with the event-activation handler before any
 * subscription is made.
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
    public class ButtonDropFruit : UIBehaviour, IButtonView, IView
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
                    // Needs a clip assigned on the serialized AudioSource, because its length sets
                    // the delay before the presenter call.
                    return Observable.ReturnUnit()
                        .Delay(System.TimeSpan.FromSeconds(VoiceAudioSource.clip.length));
                })
                .Subscribe(_ =>
                {
                    // ログ送信
                    FirebaseAnalytics.Instance.LogEventTap("practice", "drop_fruit");

                    // ボタンタップ時の処理
                    this.GetPresenter().OnButtonDropFruitClick();
                });
        }
    }
}
