/*
 * Drives the tutorial's close button. The presenter's tutorial-watched state shows or hides it.
 * When the Tutorial timeline stops, the presenter is told the tutorial was watched. A press or
 * Escape calls OnClickButtonClose, each with its own analytics label.
 */
using CAFU.Core.Presentation.View;
using CAFU.Timeline.Presentation.Presenter;
using JalsaTia.Common.Button.Presentation.View;
using JalsaTia.Brinenex.Domain.Enumerates;
using JalsaTia.Brinenex.Utility;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityModule;

namespace JalsaTia.Brinenex.Presentation.View.Tutorial
{
    public class ButtonClose : UIBehaviour,
                               IView,
                               IButtonView
    {
#region Unity lifecycle methods
        protected override void Start()
        {
            base.Start();
            
            this.RegisterEventActivationHandler(true);
            
            // The button stays active only while the last emitted value is true.
            this
                .GetPresenter()
                .OnChangeTutorialAsObservable()
                .Subscribe(watched => this.gameObject.SetActive(watched));
            
            // This watches the Tutorial timeline, not the Show timeline that the tutorial
            // Controller watches.
            this
                .GetPresenter()
                .GetPlayableDirector(TimelineName.Tutorial.Tutorial)
                .OnBehaviourStopAsObservable()
                .Subscribe(_ => this.GetPresenter().Watched());
            
            this
                .OnPointerDownAsObservable()
                .SelectMany(_ => this.TapAsObservable(true, true).Take(1))
                .Subscribe(_ =>
                    {
                        FirebaseAnalytics.Instance.LogEventTap("tutorial", "close");
                        
                        this
                            .GetPresenter()
                            .OnClickButtonClose();
                    }
                );
            
            // Escape is ignored until the Image becomes a raycast target, and First keeps only
            // that one press. The inner tap observable has no Take(1), so each value it emits logs
            // a tap and calls OnClickButtonClose.
            this
                .OnKeyDownAsObservable(KeyCode.Escape)
                .SkipWhile(_ => !this.GetComponent<UnityEngine.UI.Image>().raycastTarget)
                .First()
                .SelectMany(_ => this.TapAsObservable(true, true))
                .Subscribe(_ =>
                    {
                        FirebaseAnalytics.Instance.LogEventTap("tutorial", "close_android");
                        
                        this
                            .GetPresenter()
                            .OnClickButtonClose();
                    }
                )
                .AddTo(this);
        }
#endregion
    }
}
