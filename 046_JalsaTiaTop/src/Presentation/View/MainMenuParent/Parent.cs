/*
 * Fires the "Show" trigger on this GameObject's Animator once at Start, so the object needs an
 * Animator component.
 */
using AccessorUtility;
using CAFU.Core.Presentation.View;
using UnityEngine;

namespace JalsaTia.Top.Presentation.View.MainMenuParent
{
    /// <summary>メインメニュー親の表示画面</summary>
    public class Parent : MonoBehaviour, IView, IAnimatorAccessor
    {
        /// <summary>「Show」用のAnimationTrigger名</summary>
        private const string AnimationTriggerNameShow = "Show";

        private void Start()
        {
            GetComponent<Animator>().SetTrigger(AnimationTriggerNameShow);
        }
    }
}
