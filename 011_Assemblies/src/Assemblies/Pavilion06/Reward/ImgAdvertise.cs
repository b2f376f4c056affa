/*
 * Shows a banner-mode app link at the container's middle centre, and locks the end buttons briefly
 * whenever this rectangle is pressed. Its Prepare check always passes, so readiness rests on the
 * base class alone. Perform runs the base coroutine to completion before it attaches the press
 * handler and creates the banner.
 */
namespace Assemblies.Pavilion06.Reward
{
    using ZennoVik.Assemblies.Core;
    using ZennoVik.Behaviours;
    using System.Collections;
    using UnityEngine.EventSystems;

    public class ImgAdvertise : Rect
    {
        // AssemblySprite

        // AssemblyRenderer

        // UnityUI

        // Common

        // Reference
        RemoteImage remoteImage;


        public ImgAdvertise() : base()
        {
        }


        public override void Prepare()
        {
            base.Prepare();
            onPrepareDelegateList.Add(() => {
                return true;
            });
        }

        public override IEnumerator Perform()
        {
            yield return StartCoroutine(base.Perform());

            // イベントハンドラ追加
            AddEventHandler(EventTriggerType.PointerDown, (PointerEventData eventData) => {
                Container.instance.DeactivateEndButtons();
                // Each press disables the end buttons, and the "Delay" sequence turns them back on
                // after 0.5 seconds. Rapid presses therefore cannot trigger the end buttons during
                // that window.
                sequence.InitOrLoad("Delay", false).Wait(0.5f).Add(() => {
                    Container.instance.ActivateEndButtons();
                }).Run();
            });

            // The banner sits at offset (0, 160) from the middle-centre anchor and is sized 1120
            // by 840.
            ZennoVik.Utilities.UI.AppLink(
                Container.instance,
                ZennoVik.UI.CommonLinks.AppLink.Type.Evdevia,
                ZennoVik.UI.CommonLinks.AppLink.Mode.Banner,
                Anchor.MiddleCenter,
                new UnityEngine.Vector2(0, 160),
                new UnityEngine.Vector2(1120, 840), 0
            );
        }
    }
}
