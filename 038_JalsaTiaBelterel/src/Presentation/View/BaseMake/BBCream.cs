/*
 * Makes one BB cream option selectable during the BB cream selection step. The component mirrors
 * the global EventActivator's state in Activation. Once the presenter reports SelectBBCream, a
 * pointer-down while activated waits for the first tap that follows. The tap stops the BB cream
 * voice, plays this object's sound and compares this option's type with the avatar's BB cream
 * type. A match logs success, plays Correct and advances the step; a mismatch logs failure, plays
 * Incorrect and starts the presenter's incorrect timeline.
 */
#region
using CAFU.Core.Presentation.View;
using JalsaTia.Common.Button.Presentation.View;
using JalsaTia.Belterel.Application.Enumerate;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityModule;
#endregion

namespace JalsaTia.Belterel.Presentation.View.BaseMake
{
    public class BBCream : UIBehaviour, IButtonView
    {
        [SerializeField]
        BBCreamType bbCreamType;
        [SerializeField]
        Animator animator;

        #region private property

        BBCreamType BBCreamType
        {
            get { return bbCreamType; }
        }

        Animator Animator
        {
            get { return animator; }
        }

        /// <summary>
        /// Follows the EventActivator's activate and deactivate streams. It starts false, so taps
        /// are ignored until an activate event arrives.
        /// </summary>
        bool Activation { get; set; }

        #endregion


        protected override void Start()
        {
            base.Start();
            EventActivator.Instance.OnActivateAsObservable()
                          .Subscribe(_ => Activation = true)
                          .AddTo(this);
            EventActivator.Instance.OnDeactivateAsObservable()
                          .Subscribe(_ => Activation = false)
                          .AddTo(this);
            StartOvservingOnChangeBaseMakeStatusType();
        }

        void StartOvservingOnChangeBaseMakeStatusType()
        {
            this.GetPresenter()
                .OnChangeBaseMakeStatusTypeAsObservable()
                .Where(baseMakeStatusType => baseMakeStatusType == BaseMakeStatusType.SelectBBCream)
                .Subscribe(_ => StartObservingPointerDown())
                .AddTo(this);
        }

        void StartObservingPointerDown()
        {
            // Each pointer-down that passes the Activation check waits only for the next tap, so a
            // wrong answer can be followed by another try. Every SelectBBCream emission adds one
            // more such subscription.
            this.OnPointerDownAsObservable()
                .Where(_ => Activation)
                .SelectMany(_ => this.TapAsObservable().First())
                .Subscribe(_ => OnPointerDown())
                .AddTo(this);
        }

        void OnPointerDown()

        {
            const string CORRECT_TRIGGER_NAME = "Correct";
            const string INCORRECT_TRIGGER_NAME = "Incorrect";

            // The voice is stopped before this option's own sound plays.
            this.GetPresenter().StopVoiceOfBBCream();
            GetComponent<AudioSource>().Play();

            // The comparison is against the avatar's BB cream type, which the presenter supplies.
            if(this.GetPresenter().GetAvatarBBCreamType() == BBCreamType)
            {
                JalsaTia.Common.FirebaseAnalytics.Utility.FirebaseAnalytics<JalsaTia.Belterel.Application.FirebaseAnalytics>.Instance.LogEventResult(this.GetPresenter()
                                                                                                           .AnalyticsSceneName, true, "select_bb_cream");
                Animator.SetTrigger(CORRECT_TRIGGER_NAME);
                this.GetPresenter().NextBaseMakeStatusType();
            }
            else
            {
                JalsaTia.Common.FirebaseAnalytics.Utility.FirebaseAnalytics<JalsaTia.Belterel.Application.FirebaseAnalytics>.Instance.LogEventResult(this.GetPresenter()
                                                                                                           .AnalyticsSceneName, false, "select_bb_cream");
                Animator.SetTrigger(INCORRECT_TRIGGER_NAME);
                this.GetPresenter().StartMoistIncorrectTimeline();
            }
        }
    }
}
