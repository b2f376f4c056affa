/*
 * Package screen raw image with no behaviour beyond the base Image. The Package Container creates
 * it only when the cake type is Special.
 */
using System.Collections;
using UnityEngine;
using static ZennoVik.Assemblies.Base;
using ZennoVik.Assemblies.Core;

namespace Assemblies.Pavilion01.Package
{
    public class Message : Image, IAssemblyRawImage
    {
        public Message()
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
