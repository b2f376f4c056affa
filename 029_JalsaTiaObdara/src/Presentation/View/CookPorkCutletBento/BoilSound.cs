/*
 * Drives a boiling sound from the pork cutlet bento timelines. When Put3_Show starts playing, the
 * AudioSource starts and fades in; when Clear starts playing, it fades out and then stops.
 */
using System;
using UnityEngine;
using UniRx;
using UniRx.Triggers;
using Zenject;
using CAFU.Core.Presentation.View;
using CAFU.Timeline.Presentation.Presenter;
using TimelineName = JalsaTia.Obdara.Application.Enumerate.TimelineName;
using TimelineEntity = JalsaTia.Obdara.Data.Entity.TimelineEntity;

namespace JalsaTia.Obdara.Presentation.View.CookPorkCutletBento
{
    [RequireComponent(typeof(AudioSource))]
    public class BoilSound : MonoBehaviour, IView
    {
        /// <summary>
        /// Cached in Awake so both fade methods, which run from timeline callbacks after Start, can
        /// use it.
        /// </summary>
        private AudioSource AudioSource;

        private void Awake()
        {
            AudioSource = GetComponent<AudioSource>();
        }

        private void Start()
        {
            this
                .GetPresenter()
                .GetPlayableDirector<TimelineName.CookPorkCutletBento, TimelineEntity.CookPorkCutletBento>(TimelineName.CookPorkCutletBento.Put3_Show)
                .OnBehaviourPlayAsObservable()
                .Subscribe(_ =>
                {
                    FadeInSound();
                })
                .AddTo(this);

            this
                .GetPresenter()
                .GetPlayableDirector<TimelineName.CookPorkCutletBento, TimelineEntity.CookPorkCutletBento>(TimelineName.CookPorkCutletBento.Clear)
                .OnBehaviourPlayAsObservable()
                .Subscribe(_ =>
                {
                    FadeOutSound();
                })
                .AddTo(this);
        }

        private void FadeInSound()
        {
            // Tweens volume from 0 to 1 with a duration argument of 1 and writes each value to the
            // source; the tween is disposed with this object.
            ObservableTween
                .Tween(0f, 1f, 1f)
                .Subscribe(volume =>
                {
                    AudioSource.volume = volume;
                })
                .AddTo(this);

            // Playback begins at once, and the tween supplies the rising volume.
            AudioSource.Play();
        }

        private void FadeOutSound()
        {
            // Always starts from volume 1, even if the fade-in has not reached it yet, and its
            // completion callback stops the AudioSource after the volume reaches 0.
            ObservableTween
                .Tween(1f, 0f, 1f, default(ObservableTween.EaseType), default(ObservableTween.LoopType), () => AudioSource.Stop())
                .Subscribe(volume =>
                {
                    AudioSource.volume = volume;
                })
                .AddTo(this);
        }
    }
}
