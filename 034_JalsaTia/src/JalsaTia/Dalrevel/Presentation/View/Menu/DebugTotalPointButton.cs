/*
 * Debug-only menu button that adds a configured step to the presenter's total point, clamps the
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
    /// [component] DebugTotalPointButton
    /// <summary>
    public class DebugTotalPointButton : UIBehaviour,IButtonView
    {
        /// <summary>
        /// Set in the Inspector, and it may be negative to subtract from the total.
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
                SetTotalPoint();
            })
            .AddTo(this);
        }
        #endregion

        void SetTotalPoint ()
        {
            int totalPoint = this.GetPresenter().GetTotalPoint();
            int newPoint = totalPoint + this.Step;
            // Only the lower bound is clamped. With a total of 10 and a step of -20, the sum -10
            // becomes 0; positive sums pass through unchanged.
            if (newPoint < 0)
            {
                newPoint = 0;
            }

            this.GetPresenter().SetTotalPoint( newPoint );
            // SaveTotalPoint comes after SetTotalPoint, so it runs once the new total is in place.
            this.GetPresenter().SaveTotalPoint();
        }
    }
}
