/*
 * Places one star in the result row and reveals it. When the presenter signals that stars are
 * shown, only stars whose index is below the star summary play a sound and the Show animation,
 * staggered by index.
 */
using JalsaTia.SolnoNex.Presentation.Presenter;
using UnityEngine;
using UnityEngine.UI;
using System;
using UniRx;
using UniRx.Triggers;
using CAFU.Timeline.Presentation.Presenter;
using JalsaTia.SolnoNex.Domain.Enumerates;

namespace JalsaTia.SolnoNex.Presentation.View.Munch {
    public class Star : MonoBehaviour, CAFU.Core.Presentation.View.IView {

        const string TRIGGER_NAME_SHOW = "Show";
        const float FIRST_POSITION_X = -780;
        const float STAR_DISTANCE = 195;
        const float DELAY_SECONDS = 0.1f;

        public int Index { private get; set; }

        [SerializeField]
        Image starImage;

        Image StarImage { 
            get { return starImage; } 
        }

        void Start() {
            // Index 0 sits at x -780 and each next star is 195 further right, so index 4 sits at
            // 0.
            GetComponent<RectTransform>().anchoredPosition = new UnityEngine.Vector2(FIRST_POSITION_X + STAR_DISTANCE * Index, 0);
            // With a summary of 3, indices 0, 1 and 2 show after 0, 0.1 and 0.2 seconds.
            this.GetPresenter().OnShowStarsAsObservable().Where(_ => Index < this.GetPresenter().GetStarSummary()).Delay(TimeSpan.FromSeconds(DELAY_SECONDS * Index))
                .Subscribe(_ => {
                    GetComponent<AudioSource>().Play();
                    StarImage.GetComponent<Animator>().SetTrigger(TRIGGER_NAME_SHOW);
                });
        }

    }

}
