/*
 * Handles the back button in the title parent scene, reached by a pointer press or, once, by
 * Escape. Both paths wait for the first value from TapAsObservable(true, true), then log a
 * 'title_parent' tap and call the presenter's OnClickButtonBack.
 */
using CAFU.Core.Presentation.View;
using JalsaTia.Common.Button.Presentation.View;
using JalsaTia.Brinenex.Utility;
using UniRx;
using UniRx.Triggers;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityEngine;
using UnityModule;

namespace JalsaTia.Brinenex.Presentation.View.TitleParent
{
    public class ButtonBack : UIBehaviour,
                              IView,
                              IButtonView
    {
#region Unity lifecycle methods
        protected override void Start()
        {
            base.Start();
            
            this.RegisterEventActivationHandler(true);

            // HideDialogState runs as soon as the tap is confirmed. The log and OnClickButtonBack
            // wait one second behind Delay.
            this
                .OnPointerDownAsObservable()
                .SelectMany(_ => this.TapAsObservable(true, true).Take(1))
                .Do(_ => this.GetPresenter().HideDialogState())
                .Delay(System.TimeSpan.FromSeconds(1D))
                .Subscribe(_ =>
                    {
                        FirebaseAnalytics.Instance.LogEventTap("title_parent", "back");
                        
                        this
                            .GetPresenter()
                            .OnClickButtonBack();
                    }
                )
                .AddTo(this);
            
            // Escape presses are dropped until the Image becomes a raycast target. First lets only
            // that one press through and then completes, so later Escapes do nothing here. Unlike
            // the pointer path, this path has no Delay and no HideDialogState.
            this
                .OnKeyDownAsObservable(KeyCode.Escape)
                .SkipWhile(_ => !this.GetComponent<Image>().raycastTarget)
                .First()
                .SelectMany(_ => this.TapAsObservable(true, true).Take(1))
                .Subscribe(_ =>
                    {
                        FirebaseAnalytics.Instance.LogEventTap("title_parent", "back_android");
                        
                        this
                            .GetPresenter()
                            .OnClickButtonBack();
                    }
                )
                .AddTo(this);
        }
#endregion
    }
}
