/*
 * Attaches a sprite animation built from the "medal_frame_kira" frames once Perform has run, and
 * its Prepare check always passes. ItemOverlay creates one of these as a child when an item is
 * brought to the centre.
 */
namespace Assemblies.Pavilion06.Reward
{
    using ZennoVik.Assemblies.Core;
    using ZennoVik.Behaviours;
    using System.Collections;

    public class ItemEffect : Image,
        IAssemblySprite
    {
        // AssemblySprite

        // AssemblyRenderer

        // UnityUI

        // Common


        public ItemEffect() : base()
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
            
            SpriteAnimation.AddComponentTo(this, "medal_frame_kira", 2);
        }
    }
}
