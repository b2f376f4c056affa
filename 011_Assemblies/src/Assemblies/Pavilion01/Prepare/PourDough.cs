/*
 * Dough stream image tinted with the cake model's dough color as is, alpha included. Next steps it
 * through numbered frames.
 */
using System.Collections;
using UnityEngine;
using ZennoVik;

namespace Assemblies.Pavilion01.Prepare
{
    public class PourDough : ZennoVik.Assemblies.Core.Image, ZennoVik.Assemblies.Core.IAssemblySprite
    {
        private int phase = 0;
        
        public override void Prepare()
        {
            base.Prepare();
            onPrepareDelegateList.Add(() =>
            {
                color = Models.Pavilion01.Cake.instance.dough.color;
                return true;
            });
        }
        
        public override IEnumerator Perform()
        {
            yield return StartCoroutine(base.Perform());
        }

        public void Next()
        {
            // Each call advances one frame and makes the image fully visible. The pattern pads the
            // phase to two digits, so the first call shows pour_dough_01 and the tenth shows
            // pour_dough_10.
            ++phase;
            alpha = 1f;
            imageName = "pour_dough_{0:D2}".Sprintf(phase);
        }
    }
}
