/*
 * Turns one lotion bottle into a selection button for the skin lotion and milk lotion selection
 * steps. When the presenter reports SelectSkinLotion or SelectMilkLotion, the bottle of the
 * matching type arms a one-shot tap, plays its Wait animation and enables raycasting; the other
 * bottle only turns raycasting off. A tap logs an analytics tap event, disables the bottle again
 * and advances the presenter to the next status.
 */
#region
using CAFU.Core.Presentation.View;
using JalsaTia.Common.Button.Presentation.View;
using JalsaTia.Belterel.Application.Enumerate;
using AccessorUtility;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
#endregion

namespace JalsaTia.Belterel.Presentation.View.BaseMake
{
    public class Lotion : UIBehaviour, IButtonView, IAnimatorAccessor
    {
        /// <summary>
        /// Decides which selection status arms this bottle, and supplies the analytics event name.
        /// </summary>
        [SerializeField]
        LotionType lotionType;

        #region private property

        LotionType LotionType
        {
            get { return lotionType; }
        }

        #endregion

        #region private val

        static readonly string TRIGGER_NAME_WAIT = "Wait";

        #endregion


        protected override void Start()
        {
            base.Start();
            StartObservingOnChangeBaseMakeStatusType();
        }

        void StartObservingOnChangeBaseMakeStatusType()
        {
            this.GetPresenter()
                .OnChangeBaseMakeStatusTypeAsObservable()
                .Subscribe(baseMakeStatusType =>
                           {
                               // Statuses other than the two selection steps leave the bottle's
                               // state as it is.
                               switch(baseMakeStatusType)
                               {
                                   case BaseMakeStatusType.SelectSkinLotion:
                                       if(LotionType == LotionType.Skin)
                                       {
                                           StartObservingPointerDown();
                                           Activate();
                                       }
                                       else
                                       {
                                           Deactivate();
                                       }
                                       break;
                                   case BaseMakeStatusType.SelectMilkLotion:
                                       if(LotionType == LotionType.Milk)
                                       {
                                           StartObservingPointerDown();
                                           Activate();
                                       }
                                       else
                                       {
                                           Deactivate();
                                       }
                                       break;
                               }
                           })
                .AddTo(this);
        }

        void StartObservingPointerDown()
        {
            // First limits each arming to one pointer-down, and that pointer-down waits for one
            // tap, so a bottle advances the step at most once per selection status. Unlike
            // BBCream, there is no Activation check, and the tap passes handleEventActivation:
            // false.
            this.OnPointerDownAsObservable()
                .First()
                .SelectMany(_ => this.TapAsObservable(handleEventActivation: false).First())
                .Subscribe(_ => OnPointerDown())
                .AddTo(this);
        }

        void OnPointerDown()
        {
            JalsaTia.Common.FirebaseAnalytics.Utility.FirebaseAnalytics<JalsaTia.Belterel.Application.FirebaseAnalytics>.Instance.LogEventTap(this.GetPresenter()
                                                                                                     .AnalyticsSceneName, string.Format("{0}_lotion", LotionType.ToString().ToLower()));
            // Raycasting goes off before the status advances, so the bottle takes no further
            // pointer events.
            Deactivate();
            this.GetPresenter().NextBaseMakeStatusType();
        }

        void Activate()
        {
            this.Animator()
                .SetTrigger(TRIGGER_NAME_WAIT);
            // Raycasting is turned on after the Wait trigger, so the bottle becomes tappable as
            // its waiting animation starts.
            GetComponent<Image>().raycastTarget = true;
        }

        void Deactivate()
        {
            GetComponent<Image>().raycastTarget = false;
        }
    }
}
