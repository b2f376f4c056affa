/*
 * Draws the back layer of the pan, taking its sprite sheet and back image name from the cake's pan
 * model during the prepare step, which always returns true.
 */
using System.Collections;
using System.Collections.Generic;
using ZennoVik.Assemblies.Core;
using Models.Pavilion01;
using UnityEngine;

namespace Assemblies.Pavilion01.Prepare
{
    public class PanBack : Image, IAssemblySprite
    {
        public PanBack() { }

        public override void Prepare()
        {
            base.Prepare();

            onPrepareDelegateList.Add(() =>
            {
                // Read when the step runs, so the image follows whatever pan the cake holds at
                // that moment.
                spriteSheetName = Cake.instance.pan.spriteSheetName;
                imageName = Cake.instance.pan.imageNameBack;

                return true;
            });
        }

        public override IEnumerator Perform()
        {
            yield return StartCoroutine(base.Perform());
        }
    }
}
