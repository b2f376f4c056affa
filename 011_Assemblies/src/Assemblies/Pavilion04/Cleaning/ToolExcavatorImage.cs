/*
 * An image child of ToolExcavator. Its Prepare step always reports ready, and the parent reads its
 * rect size and sets its scale to place and mirror the tool.
 */
using System.Collections;
using System.Collections.Generic;
using ZennoVik;
using static ZennoVik.Assemblies.Base;
using ZennoVik.Assemblies.Core;
using static ZennoVik.Utilities.Sequence;
using UnityEngine;

namespace Assemblies.Pavilion04.Cleaning
{
    public class ToolExcavatorImage : Image, IAssemblySprite
    {
        public override void Prepare()
        {
            base.Prepare();

            this.onPrepareDelegateList.Add(delegate ()
            {
                return true;
            });
        }

        public override IEnumerator Perform()
        {
            yield return this.StartCoroutine(base.Perform());
        }
    }
}
