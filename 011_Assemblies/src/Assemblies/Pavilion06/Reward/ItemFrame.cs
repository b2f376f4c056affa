/*
 * An image with no behaviour beyond its base class: the Prepare check always passes and Perform
 * only runs the base coroutine. ItemOverlay creates one alongside ItemEffect.
 */
namespace Assemblies.Pavilion06.Reward
{
    using ZennoVik.Assemblies.Core;
    using System.Collections;

    public class ItemFrame : Image,
        IAssemblySprite
    {
        // AssemblySprite

        // AssemblyRenderer

        // UnityUI

        // Common


        public ItemFrame() : base()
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
        }
    }
}
