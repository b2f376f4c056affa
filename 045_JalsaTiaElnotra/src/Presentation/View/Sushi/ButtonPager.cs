/*
 * Drives one page button of the sushi screen. When the ShowStart timeline stops, raycasting is
 * switched so that only the Next-type button takes taps. A press plays a sound, fires the "Pump"
 * animator trigger and reports the button and its PagerType to the presenter. Presses that follow
 * within half a second are dropped. A presenter stream later switches raycasting and tint
 * together.
 */
using System.Collections.Generic;
using AccessorUtility;
using CAFU.Core.Presentation.View;
using CAFU.Timeline.Presentation.Presenter;
using JalsaTia.Common.Button.Presentation.View;
using JalsaTia.Elnotra.Data.Entity;
using JalsaTia.Elnotra.Domain.Enumerates;
using JalsaTia.Elnotra.Presentation.Presenter;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityModule;

namespace JalsaTia.Elnotra.Presentation.View.Sushi
{
    public class ButtonPager : UIBehaviour, IButtonView, IAnimatorAccessor
    {
        /// <summary>
        /// Keyed by the enabled flag: true leaves the sprite's own colours (white tint), false
        /// greys it to about 63% brightness at half alpha.
        /// </summary>
        private static readonly Dictionary<bool, Color> COLOR_CODES = new Dictionary<bool, Color>
        {
            { true, Color.white },
            { false, new Color(0.627451f, 0.627451f, 0.627451f, 0.5f) },
        };

        [SerializeField]
        private PagerType pagerType;

        private PagerType PagerType => pagerType;

        private AudioSource AudioSource { get; set; }

        private Image Image { get; set; }

        protected override void Start()
        {
            base.Start();

            AudioSource = GetComponent<AudioSource>();
            Image = GetComponent<Image>();

            this.RegisterEventActivationHandler();

            this.GetPresenter().GetPlayableDirector(TimelineName.Sushi.ShowStart).OnGraphStopAsObservable()
                .Subscribe(_ => Image.raycastTarget = PagerType == PagerType.Next)
                .AddTo(this);

            this.OnPointerDownAsObservable()
                .ThrottleFirst(System.TimeSpan.FromSeconds(0.5f))
                .Subscribe(_ =>
                {
                    AudioSource.Play();

                    this.Animator().SetTrigger("Pump");

                    this.GetPresenter().OnPointerDownButtonPager(this, PagerType);
                })
                .AddTo(this);

            // The pushed value is used as the enabled flag: true restores raycasting and the white
            // tint, false blocks taps and applies the grey.
            this.GetPresenter().OnDisabledPagerButtonAsObservable(PagerType)
                .Subscribe(enabled =>
                {
                    Image.raycastTarget = enabled;
                    Image.color = COLOR_CODES[enabled];
                })
                .AddTo(this);
        }
    }
}
