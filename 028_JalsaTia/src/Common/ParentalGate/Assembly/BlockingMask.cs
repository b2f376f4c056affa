/*
 * Shows and hides a mask only through animation. Show and Hide each set one named trigger on the
 * Animator returned by this.Animator(), and the animator controller decides what each trigger
 * does. Start does nothing.
 */
using AccessorUtility;
using UnityEngine;
namespace JalsaTia.Common.ParentalGate.Assembly
{
    /// <summary>
    /// アニメーションで表示・非表示を切り替えるマスク
    /// </summary>
    /// <seealso cref="UnityEngine.MonoBehaviour" />
    /// <seealso cref="AccessorUtility.IAnimatorAccessor" />
    public class BlockingMask : MonoBehaviour, IAnimatorAccessor
    {
        private const string ANIMATOR_TRIGGER_NAME_SHOW = "Show";
        private const string ANIMATOR_TRIGGER_NAME_HIDE = "Hide";


        private void Start()
        {
        }

        public void Show()
        {
            this.Animator().SetTrigger(ANIMATOR_TRIGGER_NAME_SHOW);
        }

        public void Hide()
        {
            this.Animator().SetTrigger(ANIMATOR_TRIGGER_NAME_HIDE);
        }
    }
}
