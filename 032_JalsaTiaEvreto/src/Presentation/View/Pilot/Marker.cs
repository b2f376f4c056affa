/*
 * A destination marker on the pilot map. At Start it plays the pointer animation only if its
 * inspector destination is the one the presenter selected, and it gives its AudioSwitcher that
 * destination's name voice. A press is judged against the selected destination. A match logs
 * "correct", deactivates the event activator and fires the success trigger; otherwise it logs
 * "incorrect" and fires the failure trigger. When the GeneralDispatcher reports the animation's
 * end, the Clear timeline plays, and once it stops the presenter moves to the next scene.
 */
using JalsaTia.Common.Button.Presentation.View;
using JalsaTia.Evreto.Application.Enumerate;
using JalsaTia.Evreto.Domain.Model;
using JalsaTia.Evreto.Presentation.Presenter;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityModule;
using UnityModule.AnimationEventDispatcher;
using CAFU.Core.Presentation.View;
using CAFU.Timeline.Presentation.Presenter;
using JalsaTia.Common.FirebaseAnalytics.Utility;
using FirebaseAnalytics = JalsaTia.Evreto.Utility.FirebaseAnalytics;

namespace JalsaTia.Evreto.Presentation.View.Pilot
{
    public class Marker : UIBehaviour, IButtonView
    {
        /// <summary>
        /// Set in the inspector and compared with the type of the presenter's selected destination.
        /// </summary>
        [SerializeField]
        private DestinationType dest;
        private DestinationType Dest => dest;

        protected override void Start()
        {
            this.RegisterEventActivationHandler();
            SetWaitingAnimation();
            SetVoice();
            
            GetComponent<GeneralDispatcher>().OnDispatchEndAsObservable()
                .Subscribe(EndOfCorrect);
            
            // Every press is judged at once, with no wait for a following tap as in the button
            // views.
            this.OnPointerDownAsObservable()
                .Subscribe(Judge)
                .AddTo(this);
        }

        private void SetWaitingAnimation()
        {
            // Only the marker that matches the selected destination shows the Pointer animation;
            // all others play Pointerless.
            if (this.GetPresenter().GetSelectedDestinationModel().Type == Dest)
            {
                GetComponent<Animator>().Play("Pointer");
            }
            else
            {
                GetComponent<Animator>().Play("Pointerless");
            }
        }
        
        private void Judge(PointerEventData x)
        {
            if (this.GetPresenter().GetSelectedDestinationModel().Type == Dest)
            {
                FirebaseAnalytics.Instance.LogEventTap(this.GetPresenter().AnalyticsSceneName,"correct");
                Singleton<EventActivator>.Instance.Deactivate();
                Correct();
            }
            else
            {
                FirebaseAnalytics.Instance.LogEventTap(this.GetPresenter().AnalyticsSceneName,"incorrect");
                Incorrect();
            }
        }

        private void Correct()
        {
            GetComponent<Animator>().SetTrigger("Collect");
        }

        private void Incorrect()
        {
            GetComponent<Animator>().SetTrigger("Incollect");
        }

        private void EndOfCorrect(AnimationEvent animationEvent)
        {
            // The stop handler is subscribed before Play so the stop of this run is observed.
            this.GetPlayableDirector(TimelineName.Pilot.Clear).OnBehaviourStopAsObservable()
                .Subscribe(_ =>
                {
                    this.GetPresenter().MoveNextScene();
                });
            
            this.GetPlayableDirector(TimelineName.Pilot.Clear).Play();
        }

        private void SetVoice()
        {
             // The clip is only stored here; AudioSwitcher.PlayDestinationName plays it.
             GetComponent<AudioSwitcher>().Clip = this.GetPresenter().GetDestinationModel(Dest).NameVoice;
        }
    }
}
