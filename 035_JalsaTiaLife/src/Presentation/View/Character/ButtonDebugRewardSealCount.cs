/*
 * Debug-only button that changes the reward point count by a fixed step set in the Inspector. Each
 * press followed by a tap reads the current point from the presenter and adds the step. A result
 * below zero is clamped to zero, and the value is then set and saved. In other builds the
 * GameObject destroys itself on Start.
 */
using CAFU.Core.Presentation.View;
using CAFU.Point.Presentation.Presenter;
using JalsaTia.Common.Button.Presentation.View;
using System;
using System.Linq;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace JalsaTia.Life.Presentation.View.Character
{
    public class ButtonDebugRewardSealCount : UIBehaviour, IButtonView
    {
        // ----------------------------------------------------- //
        // Inspector fields
        // ----------------------------------------------------- //

        [SerializeField] private int step;

        // ----------------------------------------------------- //
        // Editors
        // ----------------------------------------------------- //

        private int Step { get { return this.step; } }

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
            if (Debug.isDebugBuild)
            {
                this.Activate();
            }
            else
            {
                Destroy(this.gameObject);
            }
        }

        /// <summary>
        /// The outer press stream has no Take(1), so every press-then-tap applies another step.
        /// </summary>
        private void Activate()
        {
            // Tap with mouse or touch
            this.OnPointerDownAsObservable()
                .SelectMany(_ => this.TapAsObservable(true).Take(1))
                .Subscribe(_ =>
                {
                    this.SetRewardCount();
                })
                .AddTo(this);
        }

        private void SetRewardCount()
        {
            var value = this.GetPresenter().GetPoint();
            var nextValue = value + this.Step;

            // Only the lower bound is clamped: with a point of 3 and a step of -5, 3 + -5 = -2
            // becomes 0, while a positive step has no upper limit.
            if (nextValue < 0)
            {
                nextValue = 0;
            }

            this.GetPresenter().SetPoint(nextValue);
            this.GetPresenter().SavePoint();
        }
    }
}
