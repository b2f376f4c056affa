/*
 * Drives an audio source from the rotator's speed: pitch follows a 0 to 1 speed ratio, playback
 * starts when the ratio rises above zero, and a zero ratio stops it after a one-second quiet
 * period. The timer's finish stops the sound, and pause and resume from the pausable presenter
 * pause and play it. Each call to RotationRatioAsObservable builds its own chain on the rotator
 * presenter, so the three ratio subscriptions each buffer separately.
 */
using CAFU.Core.Presentation.View;
using CAFU.Rotator.Presentation.Presenter;
using CAFU.Timer.Presentation.Presenter;
using JalsaTia.Norterel.Presentation.Presenter;
using System;
using System.Linq;
using UniRx;
using UnityEngine;
using UnityEngine.EventSystems;

namespace JalsaTia.Norterel.Presentation.View.Centrifugation
{
    [RequireComponent(typeof(AudioSource))]
    public class RotatorSpeedAudioPlayer : UIBehaviour, IView
    {
        /// <summary>
        /// A negated average speed at or above this value maps to a ratio of 1.
        /// </summary>
        public float MaxSpeed = 18.8495559f;

        /// <summary>
        /// Start is called on the frame when a script is enabled just before 
        /// any of the Update methods is called the first time.
        /// </summary>
        protected override void Start()
        {
            this.RotationRatioAsObservable()
                .Subscribe(ratio =>
                {
                    // Ratio 0 to 1 maps pitch 0.8 to 1.2; e.g. ratio 0.5 gives 0.8 + 0.2 = 1.0.
                    this.AudioSource.pitch = (float)(0.8f + (0.4 * ratio));
                })
                .AddTo(this);

            // Throttle emits only after a second passes with no further matching value, so Stop
            // waits for zero-ratio samples to stop arriving for that long.
            this.RotationRatioAsObservable()
                .Where(x => x == 0 && this.AudioSource.isPlaying)
                .Throttle(TimeSpan.FromSeconds(1))
                .Subscribe(_ => this.AudioSource.Stop())
                .AddTo(this);

            this.RotationRatioAsObservable()
                .Where(x => x > 0 && !this.AudioSource.isPlaying)
                .Subscribe(_ => this.AudioSource.Play())
                .AddTo(this);

            this.GetPresenter<ITimerPresenter>()
                .GetTimerFinishedObservable()
                .Subscribe(_ => this.AudioSource.Stop())
                .AddTo(this);

            this.GetPresenter<IPausablePresenter>()
                .OnPauseAsObservable()
                .Subscribe(_ => this.AudioSource.Pause())
                .AddTo(this);

            this.GetPresenter<IPausablePresenter>()
                .OnResumeAsObservable()
                .Subscribe(_ => this.AudioSource.Play())
                .AddTo(this);
        }

        /// <summary>
        /// Averages each five-sample window, negates it, divides by MaxSpeed and clamps to 0..1;
        /// with the default MaxSpeed an average of -9.42 gives about 0.5, and any positive average
        /// gives 0.
        /// </summary>
        private IObservable<float> RotationRatioAsObservable()
        {
            return this.GetPresenter<IRotatorPresenter>()
                .GetRotationSpeedAsObservable()
                .Buffer(5, 1)
                .Select(tuple => tuple.Aggregate((sum, it) => sum + it) / tuple.Count)
                .Select(speed => -speed / this.MaxSpeed)
                .Select(ratio => ratio >= 1 ? 1 : ratio)
                .Select(ratio => ratio <= 0 ? 0 : ratio);
        }

        /// <summary>
        /// Looked up on every access; RequireComponent keeps an AudioSource on the object.
        /// </summary>
        private AudioSource AudioSource => GetComponent<AudioSource>();
    }
}
