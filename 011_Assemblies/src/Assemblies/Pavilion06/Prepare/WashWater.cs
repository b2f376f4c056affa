/*
 * Water sprite that starts a frame animation on itself once performed, using the base name water_0
 * with the arguments 2, true, true.
 */
using static ZennoVik.Assemblies.Base;
using ZennoVik.Assemblies.Core;
using ZennoVik.Behaviours;
using System.Collections;

namespace Assemblies.Pavilion06.Prepare {
    public class WashWater : Image, IAssemblySprite {
        //===============================================
        // Method
        //===============================================
        public override void Prepare() {
            base.Prepare();
            onPrepareDelegateList.Add(delegate () {
                return true;
            });
        }

        public override IEnumerator Perform() {
            yield return StartCoroutine(base.Perform());
            // Added only after base.Perform has finished.
            SpriteAnimation.AddComponentTo(this, "water_0", 2, true, true);
        }
    }
}
