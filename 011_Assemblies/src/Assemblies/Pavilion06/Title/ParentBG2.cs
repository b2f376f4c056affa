/*
 * An image that keeps its own width but takes the title Container's height, which is read from
 * Container.instance during preparation; Perform adds nothing to the base.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using ZennoVik.Tweens;
using static ZennoVik.Utilities.Sequence;
using static ZennoVik.Assemblies.Base;
using ZennoVik.Assemblies.Core;
using ZennoVik.Libraries;

namespace Assemblies.Pavilion06.Title
{
    public class ParentBG2 : Image, IAssemblySprite
    {

        public ParentBG2()
        {

        }

        public override void Prepare()
        {
            base.Prepare();
            onPrepareDelegateList.Add(() =>
            {
                // For example, a size of (400, 100) under a container of (2048, 1536) becomes
                // (400, 1536), and imageSize gets the same value because it reads the width that
                // was just set.
                size = new Vector2(size.x, Container.instance.size.y);
                imageSize = new Vector2(size.x, Container.instance.size.y);

                return true;
            });
        }

        public override IEnumerator Perform()
        {
            yield return StartCoroutine(base.Perform());

        }
               
    }
}
