/*
 * Shows a guide animation when the player has not started dragging for a while after an apply step
 * begins. Each skin lotion, milk lotion or BB cream apply status starts a 10-second timer. When
 * the timer fires, Visible is set and the GuideOn trigger plays. Any begin-drag reported by the
 * presenter cancels the pending timer and, if the guide has been shown, plays GuideOff.
 */
#region
using System;
using AccessorUtility;
using CAFU.Core.Presentation.View;
using JalsaTia.Belterel.Application.Enumerate;
using UniRx;
using UnityEngine.EventSystems;
#endregion

namespace JalsaTia.Belterel.Presentation.View.BaseMake
{
    public class ApplyGuide : UIBehaviour, IView, IAnimatorAccessor
    {
        /// <summary>
        /// Seconds of no dragging after an apply step starts before the guide appears.
        /// </summary>
        static readonly float TIMER_SECONDS = 10f;

        static readonly string TRIGGER_NAME_GUIDE_ON = "GuideOn";

        static readonly string TRIGGER_NAME_GUIDE_OFF = "GuideOff";

        #region private

        IDisposable DisposableGuide { get; set; }

        bool Visible { get; set; }

        #endregion


        protected override void Start()
        {
            base.Start();
            StartOnChangeBaseMakeStatusType();
            StartBeginDrag();
        }

        void StartOnChangeBaseMakeStatusType()
        {
            this.GetPresenter()
                .OnChangeBaseMakeStatusTypeAsObservable()
                .Where(baseMakeStatusType =>
                           baseMakeStatusType == BaseMakeStatusType.ApplySkinLotion ||
                           baseMakeStatusType == BaseMakeStatusType.ApplyMilkLotion ||
                           baseMakeStatusType == BaseMakeStatusType.ApplyBBCream)
                .Subscribe(_ => StartTimer())
                .AddTo(this);
        }

        void StartTimer()
        {
            // The timer is stored so Hide can cancel it. A later apply status replaces the stored
            // reference with a new timer.
            DisposableGuide = Observable.Timer(System.TimeSpan.FromSeconds(TIMER_SECONDS))
                                        .Subscribe(_ => Show())
                                        .AddTo(this);
        }

        void Show()
        {
            Visible = true;
            this.Animator()
                .SetTrigger(TRIGGER_NAME_GUIDE_ON);
        }

        void StartBeginDrag()
        {
            this.GetPresenter()
                .OnBeginDragAsObservable()
                .Subscribe(_ => Hide())
                .AddTo(this);
        }

        void Hide()
        {
            // Hide acts only while a timer reference is held. After the first drag clears it,
            // later drags in the same step do nothing until another apply status starts a new
            // timer.
            if(DisposableGuide != null)
            {
                DisposableGuide.Dispose();
                DisposableGuide = null;

                // Visible is set only by Show, so GuideOff plays only if the guide actually
                // appeared.
                if(Visible)
                {
                    this.Animator()
                        .SetTrigger(TRIGGER_NAME_GUIDE_OFF);
                }
            }
        }
    }
}
