/*
 * Drives the cooking scene's sound through one AudioSource. Awake caches the source, and Start
 * plays the pan-hot clip at once. Start then subscribes to two of the presenter's timeline
 * directors. When the Put1_ShowUI behaviour starts playing, the source switches to the food-grill
 * clip. When the Clear behaviour starts, the volume is faded out and the source is stopped. Both
 * subscriptions end with this object through AddTo.
 */
using System;
using CAFU.Core.Presentation.View;
using CAFU.Timeline.Presentation.Presenter;
using JalsaTia.Obdara.Application.Enumerate;
using JalsaTia.Obdara.Application.Presenter;
using JalsaTia.Obdara.Data.Entity;
using UniRx;
using UnityEngine;
using UniRx.Triggers;

namespace JalsaTia.Obdara.Presentation.View.CookStirFryVegetableBento
{
    [RequireComponent(typeof(AudioSource))]
    public class GrilSound : MonoBehaviour, IView
    {
        [SerializeField]
        AudioClip panHotClip;

        [SerializeField]
        AudioClip foodGrilClip;

        AudioClip PanHotClip
        {
            get { return this.panHotClip; }
        }

        AudioClip FoodGrilClip
        {
            get { return this.foodGrilClip; }
        }

        AudioSource AudioSource;

        void Awake()
        {
            // Awake runs before Start, so the source is cached before Start first assigns a clip
            // to it.
            this.AudioSource = GetComponent<AudioSource>();
        }

        void Start()
        {
            this.AudioSource.clip = this.PanHotClip;
            this.AudioSource.Play();

            this.GetPresenter()
            .GetPlayableDirector(TimelineName.CookStirFryVegetableBento.Put1_ShowUI)
            .OnBehaviourPlayAsObservable()
            .Subscribe(_ =>
            {
                SetFoodGrilClip();
            }).AddTo(this);

            this.GetPresenter()
            .GetPlayableDirector(TimelineName.CookStirFryVegetableBento.Clear)
            .OnBehaviourPlayAsObservable()
            .Subscribe(_ =>
            {
                FadeOutSound();
            }).AddTo(this);
        }

        void SetFoodGrilClip()
        {
            // Replacing the clip and calling Play restarts playback from the start of the new
            // clip.
            this.AudioSource.clip = this.FoodGrilClip;
            this.AudioSource.Play();
        }

        void FadeOutSound()
        {
            // Each tweened value is written to the volume, and Stop is called only in the
            // completion callback, after the fade ends.
            ObservableTween.Tween(1f, 0f, 1f, onCompleteTween: () => { this.AudioSource.Stop();})
            .Subscribe(volume => {
                this.AudioSource.volume = volume;
            }).AddTo(this);
        }
    }
}
