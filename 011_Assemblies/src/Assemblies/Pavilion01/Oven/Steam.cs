/*
 * Oven steam sprite with no behaviour of its own: Prepare registers a delegate that only returns
 * true, and Perform just runs the base coroutine.
 */
using System.Collections;
using UnityEngine;
using static ZennoVik.Assemblies.Base;
using ZennoVik.Assemblies.Core;

namespace Assemblies.Pavilion01.Oven
{
    public class Steam : Image, IAssemblySprite
    {
        public Steam()
        {
        }

        public override void Prepare()
        {
            base.Prepare();
            onPrepareDelegateList.Add(delegate
            {
                return true;
            });
        }

        public override IEnumerator Perform()
        {
            yield return StartCoroutine(base.Perform());
        }
    }
}
