/*
 * Helpers shared by the button views. EnableButton decides whether a button can be pressed right
 * now. OnTapOrEscapeAsObservable merges pointer-down (true) and Escape key-down (false) into one
 * stream gated by EnableButton. Both helpers throw InvalidOperationException when the view is not
 * the Unity type they need.
 */
using System;
using CAFU.Core.Presentation.View;
using JalsaTia.Common.Button.Presentation.View;
using JalsaTia.Common.FirebaseAnalytics.Utility;
using JalsaTia.Renbevia.Presentation.Presenter;
using JalsaTia.Renbevia.Utility;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using FirebaseAnalytics = JalsaTia.Renbevia.Utility.FirebaseAnalytics;

namespace JalsaTia.Renbevia.Presentation.View
{
    public static class ButtonViewExtension
    {
        // ボタンがタップ可能な状態であるかどうかを返す。
        public static bool EnableButton(this IButtonView view)
        {
            var component = view as Component;
            if (component == null)
            {
                throw new InvalidOperationException(
                $"'{view.GetType()}' does not inherit {nameof(Component)}.");
            }

            // The Image on the same GameObject is used as the raycast target. activeSelf ignores
            // parent objects, so a button under an inactive parent still counts as active.
            var raycastTargetedImage = component.GetComponent<Image>();
            if (raycastTargetedImage == null)
            {
                throw new InvalidOperationException(
                    $"'{view.GetType()}' has not attached {nameof(Image)} component.");
            }

            return component.gameObject.activeSelf && raycastTargetedImage.raycastTarget;
        }

        public static IObservable<bool> OnTapOrEscapeAsObservable(this IButtonView view)
        {
            var uiBehaviour = view as UIBehaviour;
            if (uiBehaviour == null)
            {
                throw new InvalidOperationException(
                    $"'{view.GetType()}' does not inherit {nameof(UIBehaviour)}.");
            }

            var presenter = view as IView;
            if (presenter == null)
            {
                throw new InvalidOperationException(
                    $"'{view.GetType()}' does not inherit {nameof(IView)}.");
            }

            var tapButton = uiBehaviour.OnPointerDownAsObservable()
                .Select(_ => true);
            // The analytics event is logged in Do, before the EnableButton filter, so Escape is
            // logged as back_android even when the button is disabled.
            var keyConfig_Quit = uiBehaviour.OnKeyDownAsObservable(KeyCode.Escape)
                .Do(_ =>
                {
                    FirebaseAnalytics.Instance.LogEventTap(presenter.GetPresenter<IAnalyticsPresenter>().AnalyticsSceneName, "back_android");
                })
                .Select(_ => false);
            // EnableButton is checked at each emission, not at subscription. Share lets several
            // subscribers use one upstream subscription, so an Escape press is logged once no
            // matter how many subscribers there are.
            return Observable.Merge(tapButton, keyConfig_Quit)
                .Where(_ => view.EnableButton())
                .Share();
        }
    }
}
