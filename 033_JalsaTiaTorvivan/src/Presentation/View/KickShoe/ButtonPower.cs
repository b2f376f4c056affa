/*
 * Power button for the kick, counting taps while the angle-set animation plays. Once the button
 * image is fully opaque, it calls Wait and registers the activation handler. Every press while the
 * image is opaque adds one to the presenter's power and plays a tap sound. When the AngleSet
 * timeline's behaviour stops (ArrowAngle starts that timeline when the angle is locked), tapping
 * is shut off, PowerSet plays and the final power is sent as a score.
 */
using JalsaTia.Common.Button.Presentation.View;
using CAFU.Core.Presentation.View;
using CAFU.Timeline.Presentation.Presenter;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityModule;
using JalsaTia.Torvivan.Data.Entity;
using JalsaTia.Torvivan.Domain.Enumerates;

namespace JalsaTia.Torvivan.Presentation.View.KickShoe
{
    public class ButtonPower : UIBehaviour, IButtonView
    {
        [SerializeField] Image _buttonImage;
        [SerializeField] private AudioSource _tappedSound;
        private bool _isEnd;

        protected override void Start()
        {
            base.Start();
            this._buttonImage
                .ObserveEveryValueChanged(_ => _buttonImage.color.a)
                .Where(_ => _buttonImage.color.a >= 1)
                .Take(1)
                .Subscribe(_ =>
                {
                    this.Wait();
                    this.RegisterEventActivationHandler(true);
                })
                .AddTo(this);

            // Kept as a disposable so the AngleSet stop can end counting; there is no Take(1), so
            // every qualifying press counts.
            System.IDisposable tapping = this.OnPointerDownAsObservable()
                .Where(_ => _buttonImage.color.a >= 1)
                .Where(_ => !_isEnd)
                .Do(_ =>
                {
                    this.GetPresenter().IncrementPower();
                    PlayTappedSound();
                })
                .SelectMany(_ => this.TapAsObservable(false, false).Take(1))
                .Subscribe(_ => {})
                .AddTo(this);

            this.GetPlayableDirector<TimelineName.KickShoe, TimelineEntity.KickShoe>(TimelineName.KickShoe.AngleSet)
                .OnBehaviourStopAsObservable()
                .Subscribe(_ =>
                {
                    tapping.Dispose();
                    this.GetPlayableDirector<TimelineName.KickShoe, TimelineEntity.KickShoe>(TimelineName.KickShoe.PowerSet).Play();
                    // Read after the tap subscription is disposed, so no later press can change
                    // the value sent; the long cast drops any fraction.
                    this.GetPresenter().SendScoreWithTrigger((long)this.GetPresenter().GetPower(), "player_power");
                })
                .AddTo(this);
        }

        public void PlayTappedSound()
        {
            // PlayOneShot lets sounds from rapid taps overlap instead of restarting the clip.
            _tappedSound.PlayOneShot(_tappedSound.clip);
        }
    }
}
