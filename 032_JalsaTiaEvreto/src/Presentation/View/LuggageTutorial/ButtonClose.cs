/*
 * Wires the luggage tutorial's close button. A pointer press or an Escape key press, each followed
 * by a tap, logs an analytics tap and asks the presenter to close. The button's visibility follows
 * the presenter's tutorial-change stream. When the Show timeline stops, the presenter is told the
 * tutorial was watched.
 */
using System.Linq;
using CAFU.Timeline.Presentation.Presenter;
using JalsaTia.Common.Button.Presentation.View;
using JalsaTia.Common.FirebaseAnalytics.Utility;
using JalsaTia.Evreto.Application.Enumerate;
using JalsaTia.Evreto.Presentation.Presenter;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityModule;
using FirebaseAnalytics = JalsaTia.Evreto.Utility.FirebaseAnalytics;

namespace JalsaTia.Evreto.Presentation.View.LuggageTutorial
{
    public class ButtonClose : UIBehaviour, IButtonView
    {
        protected override void Start()
        {
            this.RegisterEventActivationHandler();
            // Raycast target is forced on here because the Escape path below checks this flag, so
            // Escape handling is live from the start.
            GetComponent<Image>().raycastTarget = true;

            // Each pointer press arms a one-shot wait for the next tap; a press with no following
            // tap does nothing.
            this.OnPointerDownAsObservable()
                .SelectMany(_ => 
                    this.TapAsObservable().Take(1))
                .Subscribe(_ =>
                {
                    FirebaseAnalytics.Instance.LogEventTap(this.GetPresenter().AnalyticsSceneName, "close");
                    this.GetPresenter().OnClickButtonClose();
                })
                .AddTo(this);
            
            // Escape only counts while the image takes raycasts and the object is active. First
            // ends this chain after one accepted key press, so a later Escape is ignored.
            this.OnKeyDownAsObservable(KeyCode.Escape)
                .Where(_ => GetComponent<Image>().raycastTarget && gameObject.activeSelf)
                .First()
                .SelectMany(_ => 
                    this.TapAsObservable().Take(1))
                .Subscribe(_ =>
                {
                    FirebaseAnalytics.Instance.LogEventTap(this.GetPresenter().AnalyticsSceneName, "close_android");
                    this.GetPresenter().OnClickButtonClose();
                })
                .AddTo(this);

            // The bool from the presenter drives visibility directly: true shows the button and
            // false hides it.
            this.GetPresenter().OnChangeTutorialAsObservable()
                .Subscribe(watched =>
                {
                    gameObject.SetActive(watched);
                });
            
            this.GetPlayableDirector(TimelineName.Luggage_Tutorial.Show).OnBehaviourStopAsObservable()
                .Subscribe(_ =>
                {
                    this.GetPresenter().Watched();
                });
        }
    }
}
