/*
 * Draws the full-container background for one reward page, choosing the image by the 1-based page
 * number. The creator must set pageIndex, because Prepare stays not ready while it is -1.
 */
namespace Assemblies.Pavilion06.Reward
{
    using ZennoVik;
    using ZennoVik.Assemblies.Core;
    using System.Collections;

    public class RewardBackground : Image,
        IAssemblySprite
    {
        // AssemblySprite

        // AssemblyRenderer

        // UnityUI

        // Common

        // Settings Own
        public int pageIndex = -1;
        

        public RewardBackground() : base()
        { }


        public override void Prepare()
        {
            base.Prepare();
            onPrepareDelegateList.Add(() => {
                if (pageIndex == -1)
                {
                    return false;
                }

                // pageIndex 0 loads "bg_zukan01" and pageIndex 4 loads "bg_zukan05". Both the
                // display size and the image size match the container.
                imageName = "bg_zukan{0:D2}".Sprintf(pageIndex + 1);
                size = Container.instance.size;
                imageSize = Container.instance.size;

                return true;
            });
        }

        public override IEnumerator Perform()
        {
            yield return StartCoroutine(base.Perform());
        }
    }
}
