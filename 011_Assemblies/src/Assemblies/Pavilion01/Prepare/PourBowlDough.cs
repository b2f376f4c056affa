/*
 * Dough image inside the pouring bowl, tinted with the cake model's dough color at full opacity.
 * RotateDough switches it to a fixed second image.
 */
using System.Collections;
using ZennoVik.Assemblies.Core;
using UnityEngine;

namespace Assemblies.Pavilion01.Prepare
{
    public class PourBowlDough : ZennoVik.Assemblies.Core.Image, IAssemblySprite
    {
        public override void Prepare()
        {
            base.Prepare();
            onPrepareDelegateList.Add(() =>
            {
                // Color is a struct, so c is a copy, and setting its alpha leaves the model's
                // dough color untouched.
                var c = Models.Pavilion01.Cake.instance.dough.color;
                // Alpha is forced to 1, so this dough stays opaque even when the model color is
                // translucent.
                c.a = 1f;
                color = c;
                return true;
            });
        }
        
        public override IEnumerator Perform()
        {
            yield return StartCoroutine(base.Perform());
        }

        public void RotateDough()
        {
            imageName = "pour_bowl_dough_02";
        }
    }
}
