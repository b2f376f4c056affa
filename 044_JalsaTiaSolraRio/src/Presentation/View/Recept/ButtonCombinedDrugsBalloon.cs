/*
 * Balloon in the reception scene for the other-drugs question. When the presenter signals that the
 * combined-drugs interview has started, the balloon logs a show event and turns raycasts on for
 * every Image at or under it. A pointer-down logs a tap, notifies the presenter and turns those
 * raycasts off again, so the Images stop catching taps until the next start signal.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityModule;
using UniRx;
using UniRx.Triggers;
using CAFU.Core.Presentation.View;
using JalsaTia.Common.FirebaseAnalytics.Utility;
using JalsaTia.SolraRio.Utility;

namespace JalsaTia.SolraRio.Presentation.View.Recept
{
    public class ButtonCombinedDrugsBalloon : UIBehaviour,
        IView
    {
        protected override void Start()
        {
            base.Start();
            this.RegisterEventActivationHandler(true);
            StartObservingPointerDown();
            StartObservingOnStartInterviewCombinedDrugs();
        }

        void StartObservingPointerDown()
        {
            this.OnPointerDownAsObservable()
                .Subscribe(_ =>
                {
                    FirebaseAnalytics.Instance.LogEventTap(this.GetPresenter().AnalyticsSceneName, "interview_other_drugs");
                    OnPointerDown();
                })
                .AddTo(this);
        }

        void StartObservingOnStartInterviewCombinedDrugs()
        {
            this.GetPresenter().OnStartInterviewCombinedDrugsObservable()
                .Subscribe(_ =>
                {
                    FirebaseAnalytics.Instance.LogEventShow(this.GetPresenter().AnalyticsSceneName, "interview_other_drugs");
                    ToggleChildImagesRaycastTarget(true);
                });
        }

        void ToggleChildImagesRaycastTarget(bool on)
        {
            // The result includes this GameObject's own Image and leaves out inactive children.
            foreach (var childImages in GetComponentsInChildren<Image>())
            {
                childImages.raycastTarget = on;
            }
        }

        void OnPointerDown()
        {
            this.GetPresenter().OnTapButtonCombinedDrugsBalloon();
            // The presenter is notified first, and only then are the raycasts switched off.
            ToggleChildImagesRaycastTarget(false);
        }
    }
}
