/*
 * Turns drags across this Image into stir-fry gauge input, using the Image's raycastTarget as the
 * on/off switch. Input starts off. It turns on, and the guide appears, when the enable timeline
 * stops. It turns off when the disable timeline starts, and the tongs are hidden 100 ms later.
 * While input is on, starting a drag shows the tongs, plays both sounds and hides the guide. Each
 * drag step adds its length to the presenter's gauge. Ending the drag shows the guide again and
 * hides the tongs while both sounds fade out.
 */
#pragma warning disable 0168


namespace JalsaTia.Obdara.Presentation.View.CookStirFryVegetableBento
{
    using System;
    using System.Linq;
    using UniRx;
    using UniRx.Triggers;
    using UnityEngine;
    using UnityEngine.EventSystems;
    using UnityEngine.Playables;
    using UnityEngine.UI;
    using CAFU.Core.Presentation.View;
    using CAFU.Timeline.Presentation.Presenter;
    using JalsaTia.Obdara.Utility;
    using JalsaTia.Obdara.Data.Entity;
    using JalsaTia.Obdara.Application.Enumerate;
    using JalsaTia.Obdara.Domain.Model;
    using JalsaTia.Obdara.Presentation.Presenter;
    using JalsaTia.Obdara.Presentation.View.CommonBento;

    /// <summary>
    /// [やさいいためべんとう]具材ミックスエリアView
    /// </summary>
    [RequireComponent(typeof(Image))]
    public class FoodMixArea : UIBehaviour, IView
    {
        /// <summary>
        /// The stop of this Inspector-set timeline turns drag input on.
        /// </summary>
        [SerializeField]
        TimelineName.CookStirFryVegetableBento enableTimelineName;
        TimelineName.CookStirFryVegetableBento EnableTimelineName => this.enableTimelineName;

        /// <summary>
        /// The start of this Inspector-set timeline turns drag input off again.
        /// </summary>
        [SerializeField]
        TimelineName.CookStirFryVegetableBento disableTimelineName;
        TimelineName.CookStirFryVegetableBento DisableTimelineName => this.disableTimelineName;

        [SerializeField]
        Animator tongsAnimator;
        Animator TongsAnimator => this.tongsAnimator;

        [SerializeField]
        Animator guideAnimator;
        Animator GuideAnimator => this.guideAnimator;

        [SerializeField]
        AudioSource mixAudioSource;
        AudioSource MixAudioSource => this.mixAudioSource;

        [SerializeField]
        AudioSource tongsAudioSource;
        AudioSource TongsAudioSource => this.tongsAudioSource;


        /// <summary>
        /// 初回UIイベント登録用メソッド
        /// </summary>
        protected override void Start()
        {
            base.Start();

            // The Image receives no hits until the enable timeline has finished, so early drags do
            // nothing.
            this.GetComponent<Image>().raycastTarget = false;

            // このタイムラインの再生終了時にRaycaster有効化
            this.GetPresenter()
                .GetPlayableDirector(EnableTimelineName)
                .OnBehaviourStopAsObservable()
                .Subscribe(_ =>
                {
                    this.GetComponent<Image>().raycastTarget = true;
                    this.ShowGuide();
                })
                .AddTo(this);

            // Share lets the two subscribers below use one subscription to the play event.
            var start = this.GetPresenter()
                .GetPlayableDirector(DisableTimelineName)
                .OnBehaviourPlayAsObservable()
                .Share();

            // このタイムラインの再生開始時にRaycaster無効化
            start.Subscribe(_ =>
            {
                this.GetComponent<Image>().raycastTarget = false;
            }).AddTo(this);

            // Raycasting stops at once, but the tongs and sounds are hidden 100 ms later, whether
            // or not a drag is in progress.
            start.Delay(TimeSpan.FromMilliseconds(100))
                .Subscribe(_ =>
                {
                    this.HideTongs();
                })
                .AddTo(this);


            // A drag that began while input was on keeps getting events after raycastTarget is
            // cleared, so each handler checks the flag again.
            this.OnBeginDragAsObservable()
                .Where(_ => this.GetComponent<Image>().raycastTarget == true)
                .Subscribe(_ =>
                {
                    this.ShowTongs();
                    this.HideGuide();
                })
                .AddTo(this);

            // Only drags that this object is handling count. Each step adds the delta's length, so
            // a move of (3, 4) pixels adds 5 to the gauge.
            this.OnDragAsObservable()
                .Where(_ => this.GetComponent<Image>().raycastTarget == true)
                .Where(eventData => eventData.pointerDrag == this.gameObject)
                .Select(eventData => Vector2.Distance(Vector2.zero, eventData.delta))
                .Subscribe(distance =>
                {
                    // 炒めるゲージプレゼンターに指定された距離を渡します
                    this.GetPresenter().IncreaseGauge(distance);
                })
                .AddTo(this);


            // If input was turned off mid-drag, the guide is not shown again here; the delayed
            // hide on the disable timeline handles the tongs instead.
            this.OnEndDragAsObservable()
            .Where(_ => this.GetComponent<Image>().raycastTarget == true)
            .Subscribe(_ =>
                {
                    this.ShowGuide();
                    this.HideTongs();
                })
                .AddTo(this);
        }

        // ガイドUIの表示
        void ShowGuide()
        {
            // Both animators need triggers named Show and Hide.
            this.GuideAnimator.SetTrigger("Show");
        }

        // ガイドUIの非表示
        void HideGuide()
        {
            this.GuideAnimator.SetTrigger("Hide");
        }

        // トングUIの表示
        void ShowTongs()
        {
            this.TongsAnimator.SetTrigger("Show");

            this.PlayMixAudioSource();
            this.PlayTongsAudioSource();
        }

        // トングUIの非表示
        void HideTongs()
        {
            this.TongsAnimator.SetTrigger("Hide");

            this.FadeoutMixAudioSource();
            this.FadeoutTongsAudioSource();
        }

        /// <summary>
        /// Volume is set back to 1 because a fade leaves it at 0.
        /// </summary>
        void PlayMixAudioSource()
        {
            this.MixAudioSource.volume = 1;
            this.MixAudioSource.Play();
        }

        void PlayTongsAudioSource()
        {
            this.TongsAudioSource.volume = 1;
            this.TongsAudioSource.Play();
        }

        /// <summary>
        /// Lowers the volume linearly from 1 to 0 over a duration of 0.5 with no loop, then stops
        /// the source in the callback given to Tween. The tween is tied to this component's
        /// lifetime.
        /// </summary>
        void FadeoutMixAudioSource()
        {
            ObservableTween.Tween(1f, 0f, 0.5f, ObservableTween.EaseType.Linear, ObservableTween.LoopType.None, () =>
                {
                    this.MixAudioSource.Stop();
                }).Subscribe(
                volume =>
                {
                    this.MixAudioSource.volume = volume;
                }).AddTo(this);
        }

        /// <summary>
        /// Applies the same fade as the mix sound to the tongs sound.
        /// </summary>
        void FadeoutTongsAudioSource()
        {
            ObservableTween.Tween(1f, 0f, 0.5f, ObservableTween.EaseType.Linear, ObservableTween.LoopType.None, () =>
                {
                    this.TongsAudioSource.Stop();
                }).Subscribe(
                volume =>
                {
                    this.TongsAudioSource.volume = volume;
                }).AddTo(this);
        }
    }
}
