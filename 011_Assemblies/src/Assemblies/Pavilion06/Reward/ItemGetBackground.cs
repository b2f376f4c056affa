/*
 * Spins endlessly around Z once Perform has run, making one linear 360-degree turn per duration of
 * 4 and looping. ItemParent creates it only when isShowBackground is set and destroys it in
 * HideBackground.
 */
namespace Assemblies.Pavilion06.Reward
{
    using ZennoVik.Assemblies.Core;
    using ZennoVik.Tweens;
    using System.Collections;

    public class ItemGetBackground : Image,
        IAssemblyRawImage
    {
        // AssemblySprite

        // AssemblyRenderer

        // UnityUI

        // Common


        public ItemGetBackground() : base()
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

            RotateToZ(360, 4, EaseType.linear, LoopType.loop);
        }
    }
}
