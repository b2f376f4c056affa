/*
 * Fires the "Show" trigger on this GameObject's Animator once at Start, which plays the tenant
 * screen's Show animation.
 */
using CAFU.Core.Presentation.View;
using UnityEngine;

namespace JalsaTia.Top.Presentation.View.MainTenant
{
    public class Tenant : MonoBehaviour, IView
    {
        /// <summary>「Show」用のAnimationTrigger名</summary>
        private const string TriggerNameShow = "Show";

        private void Start()
        {
            var animator = GetComponent<Animator>();
            animator.SetTrigger(TriggerNameShow);
        }
    }
}
