/*
 * Creates one ImgAdvertise child during Perform and lets callers switch whether that child takes
 * events. ActivateAdvertise and DeactivateAdvertise dereference the child, so they may only be
 * called after Perform has reached its second step. Before that point the field is still null.
 */
namespace Assemblies.Pavilion06.Reward
{
    using ZennoVik.Assemblies.Core;
    using System.Collections;

    public class ImgAdvertiseParent : Image,
        IAssemblySprite
    {
        // AssemblySprite

        // AssemblyRenderer

        // UnityUI

        // Common

        // Reference
        ImgAdvertise ad;

        public ImgAdvertiseParent() : base()
        { }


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

            ad = Instantiate<ImgAdvertise>();
        }

        public void ActivateAdvertise()
        {
            ad.eventReceivable = true;
        }

        public void DeactivateAdvertise()
        {
            ad.eventReceivable = false;
        }
    }
}
