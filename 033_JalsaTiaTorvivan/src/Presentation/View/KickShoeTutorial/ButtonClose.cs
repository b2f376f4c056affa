/*
 * Shows the kick-shoe tutorial's close button and turns a tap or an Escape press into playing the
 * tutorial's Close timeline. Start loads the shared presenter, then enables the button at once
 * when the tutorial was watched before, or keeps it hidden until the Show timeline stops. Both
 * input paths log a distinct analytics tap, and the Controller reacts when Close stops.
 */
using System;
using System.Linq;
using CAFU.Core.Presentation.View;
using CAFU.Timeline.Presentation.Presenter;
using JalsaTia.Common.Button.Presentation.View;
using JalsaTia.Common.FirebaseAnalytics.Utility;
using JalsaTia.Torvivan.Data.Entity;
using JalsaTia.Torvivan.Domain.Enumerates;
using JalsaTia.Torvivan.Presentation.Presenter;
using JalsaTia.Torvivan.Utility;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityModule;

namespace JalsaTia.Torvivan.Presentation.View.KickShoeTutorial
{
    // ---

    public class ButtonClose : UIBehaviour, IButtonView
    {
        // ---

        [SerializeField]
        private Image _image;

        // ---

        protected override void Start()
        {
            // The Controller also calls Load in its OnStart, and both calls reach the same
            // presenter through GetPresenter.
            this.GetPresenter().Load();

            var isWatched = this.GetPresenter().GetIsWatched();

            // A returning viewer gets the button right away. A first-time viewer gets it only
            // after the Show timeline stops, so it stays hidden while that timeline runs.
            if (isWatched)
            {
                this.RegisterEventActivationHandler();
                this.Show();
            }
            else
            {
                this.Hide();
                // AddTo ties this subscription to this component, so destroying the button ends
                // it.
                this.GetPresenter()
                    .GetPlayableDirector(TimelineName.KickShoeTutorial.Show)
                    .OnBehaviourStopAsObservable()
                    .Subscribe(_ =>
                    {
                        this.RegisterEventActivationHandler();
                        this.Show();
                    })
                    .AddTo(this);
            }

            // ---

            this.OnPointerDownAsObservable()
                .Where(_ => _image.raycastTarget)
                .Take(1)
                .SelectMany(_ => this.TapAsObservable())
                .First()
                .Subscribe(_ =>
                {
                    // This runs at most once. Only the first pointer-down while the image's
                    // raycastTarget is true passes, and then only the first tap after it.
                    FirebaseAnalytics.Instance.LogEventTap("kick_shoe_tutorial", "close");
                    this.GetPresenter().GetPlayableDirector(TimelineName.KickShoeTutorial.Close).Play();
                })
                .AddTo(this);

            // The Escape path is its own one-shot chain with the same raycastTarget check and a
            // separate analytics label.
            this.OnKeyDownAsObservable(KeyCode.Escape)
                .Where(_ => _image.raycastTarget)
                .Take(1)
                .SelectMany(_ => this.TapAsObservable())
                .First()
                .Subscribe(_ =>
                {
                    FirebaseAnalytics.Instance.LogEventTap("kick_shoe_tutorial", "close_android");
                    this.GetPresenter().GetPlayableDirector(TimelineName.KickShoeTutorial.Close).Play();
                })
                .AddTo(this);
        }

        // ---
    }

    // ---
}
