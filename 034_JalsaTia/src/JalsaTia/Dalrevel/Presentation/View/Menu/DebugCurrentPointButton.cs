/*
 * Debug-only menu button that adds a configured step to the presenter's current point, clamps the
 * sum at zero, sets it and saves it. Outside debug builds it destroys itself before subscribing.
 */
using JalsaTia.Common.Button.Presentation.View;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using CAFU.Point.Presentation.Presenter;


namespace JalsaTia.Dalrevel.Presentation.View.Menu
{
    /// <summary>
    /// [component] DebugCurrentPointButton
    /// <summary>
    public class DebugCurrentPointButton : UIBehaviour,IButtonView
    {
        /// <summary>
        /// Set in the Inspector, and it may be negative to subtract points.
        /// </summary>
        [SerializeField] int step;

        int Step { get { return step ;} } 

        protected override void Start()
        {
            base.Start();

            Initialize();
        }

        void Initialize ()
        {
            #region Runtime Only
            if (!Debug.isDebugBuild)
            {
                Destroy(this.gameObject);
                return;
            }
            #endregion

            StartObservingOnPointerDown();
        }


        #region GestureHandler OnPointerDown
        void StartObservingOnPointerDown ()
        {
            // Every completed tap applies the step again, with no throttle.
            this.OnPointerDownAsObservable()
            .SelectMany (_ => this.TapAsObservable(true, false).Take(1))
            .Subscribe(_ => {
                SetCurrentPoint();
            })
            .AddTo(this);
        }
        #endregion

        void SetCurrentPoint ()
        {
            int defaultPoint = this.GetPresenter().GetPoint();
            int newPoint = defaultPoint + this.Step;
            // Only the lower bound is clamped. With a point of 3 and a step of -5, the sum -2
            // becomes 0; positive sums pass through unchanged.
            if (newPoint < 0)
            {
                newPoint = 0;
            }
            this.GetPresenter().SetPoint( newPoint );
            // SavePoint comes after SetPoint, so it runs once the new value is in place.
            this.GetPresenter().SavePoint();
        }
    }
}
