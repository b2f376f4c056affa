/*
 * Extension methods shared by button views. EnableButton decides whether a view can be pressed
 * right now. OnTapOrEscapeAsObservable merges the pointer-down and Escape key streams into one
 * bool stream filtered by that check. Both throw InvalidOperationException when the view is not
 * the expected Unity type.
 */
using JalsaTia.Common.Button.Presentation.View;
using System;
using System.Linq;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using UnityEngine.EventSystems;

namespace JalsaTia.Evreto.Presentation.View.Common
{
    /// <summary>
    /// ボタンビューの拡張メソッド
    /// </summary>
    public static class ButtonViewExtension
    {
        /// <summary>
        /// ボタンがタップ出来るかどうか
        /// </summary>
        /// <param name="view"></param>
        /// <returns></returns>
        public static bool EnableButton(this IButtonView view)
        {
            // EnableButton needs a Component with an Image attached. A missing Component or Image
            // is a setup error and throws.
            var viewComponent = view as Component;
            if (viewComponent == null)
            {
                throw new InvalidOperationException($"'{view.GetType()}' does not inherit {nameof(Component)}.");
            }
            var image = viewComponent.GetComponent<UnityEngine.UI.Image>();
            if (image == null)
            {
                throw new InvalidOperationException($"'{view.GetType()}' has not attached {nameof(UnityEngine.UI.Image)} component.");
            }

            // A press counts only when this object is itself active and its Image receives
            // raycasts. activeSelf ignores the state of parent objects.
            return (viewComponent.gameObject.activeSelf && image.raycastTarget);
        }

        /// <summary>
        /// ボタンがタップされるか、エスケープキーが押されたら通知する（タップ時はtrue）
        /// </summary>
        /// <param name="view"></param>
        /// <returns></returns>
        public static IObservable<bool> OnTapOrEscapeAsObservable(this IButtonView view)
        {
            var myComponent = view as UIBehaviour;
            if (myComponent == null)
            {
                throw new InvalidOperationException($"'{view.GetType()}' does not inherit {nameof(UIBehaviour)}.");
            }
            // true marks a pointer press and false an Escape press; callers use this to choose
            // analytics item names.
            IObservable<bool> onTap = myComponent.OnPointerDownAsObservable().Select(_ => true);
            IObservable<bool> onEscape = myComponent.OnKeyDownAsObservable(KeyCode.Escape).Select(_ => false);

            // The EnableButton check runs at each press, not once at subscribe time. Share lets
            // several subscribers use one pair of trigger subscriptions.
            return onTap
                .Merge(onEscape)
                .Where(_ => view.EnableButton()) 
                .Share();
        }
    }
}
