using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using static ZennoVik.Assemblies.Base;
using ZennoVik.Assemblies.Core;
using ZennoVik.Libraries;
using ZennoVik.Tweens;
using ZennoVik.Utilities;

namespace Assemblies.Pavilion02.Title
{
    /// <summary>
    /// Coupon button on the title screen; it drops in from above and, once tapped, asks the title
    /// container to show the advertise banner.
    /// </summary>
    public class AdvertiseButtonCoupon : Image, IAssemblySprite
    {
        public override void Prepare()
        {
            base.Prepare();

            onPrepareDelegateList.Add(() =>
            {
                return true;
            });
        }

        public override IEnumerator Perform()
        {
            yield return StartCoroutine(base.Perform());

            AddEventHandler(EventTriggerType.PointerDown, OnPointerDown);
        }

        void OnPointerDown(PointerEventData eventData)
        {
            // Taps are shut off here and only Show turns them back on, so a second tap cannot open
            // the banner twice.
            eventReceivable = false;

            Container.instance.ShowAdvertiseBanner();
        }

        /// <summary>
        /// 表示
        /// </summary>
        public void Show()
        {
            // Moves down 240 and enables taps only after the one-second bounce ends, so a tap
            // mid-drop is ignored.
            sequence.Init("ShowCouponButton", false).
                MoveByYWithWait(this, -240, 1.0f, EaseType.easeOutBounce).Add(() =>
                {
                    eventReceivable = true;
                }).
                Run();
        }

        /// <summary>
        /// 非表示
        /// </summary>
        public void Hide()
        {
            // Moves up by the same 240 that Show moved it down, so Show then Hide returns it to
            // its start.
            MoveByY(240, 0.5f, EaseType.easeInOutSine);
        }
    }
}
