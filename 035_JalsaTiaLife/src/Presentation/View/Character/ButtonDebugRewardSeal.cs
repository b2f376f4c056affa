/*
 * Debug-only button that jumps to the reward stamp screen. In a development build it waits for one
 * press followed by one tap and then asks the presenter to perform that transition. In any other
 * build it destroys its own GameObject on Start.
 */
using CAFU.Core.Presentation.View;
using JalsaTia.Common.Button.Presentation.View;
using System;
using System.Linq;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using UnityEngine.EventSystems;

namespace JalsaTia.Life.Presentation.View.Character
{
    public class ButtonDebugRewardSeal : UIBehaviour, IButtonView
    {
        // ----------------------------------------------------- //
        // UIBehaviour methods
        // ----------------------------------------------------- //

        protected override void Start()
        {
            base.Start();

            this.Initialize();
        }

        // ----------------------------------------------------- //
        // Privates
        // ----------------------------------------------------- //

        private void Initialize()
        {
            // Debug.isDebugBuild is true in the Editor and in development builds, so release
            // players lose this button.
            if (Debug.isDebugBuild)
            {
                this.StartObservingOnPointerDown();
            }
            else
            {
                Destroy(this.gameObject);
            }
        }

        private void StartObservingOnPointerDown()
        {
            // Tap with mouse or touch
            this.OnPointerDownAsObservable()
                .Take(1)
                .SelectMany(_ => this.TapAsObservable(true, true).Take(1))
                .Subscribe(_ =>
                {
                    // Take(1) on both the press and the tap means the transition is requested at
                    // most once for the life of this component.
                    this.GetPresenter().PerformTranstionToRewardStamp();
                })
                .AddTo(this);
        }
    }
}
