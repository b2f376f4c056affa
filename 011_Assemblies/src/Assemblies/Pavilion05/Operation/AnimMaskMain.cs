/*
 * Centre image of the transition mask. After 1 s it scales linearly to three times its size over
 * 0.5 s, then waits 1 s. AnimMask destroys it with the rest of the group at 3.5 s.
 */
using System.Collections;
using ZennoVik;
using static ZennoVik.Assemblies.Base;
using ZennoVik.Assemblies.Core;
using ZennoVik.Tweens;
using UnityEngine;

////////////////////////////////////////////////////////////////////////////////////////
///
namespace Assemblies.Pavilion05.Operation
{
    public class AnimMaskMain : Image, IAssemblyRawImage
    {
        //////////
        public override void Prepare()
        {
            base.Prepare();

            onPrepareDelegateList.Add(delegate()
            {
                return true;
            });
        }

        public override IEnumerator Perform()
        {
            yield return StartCoroutine(base.Perform());

            // The timing matches AnimMaskSide, so the centre grows while the edge panels slide
            // out.
            this.sequence.InitOrLoad("Init")
                .Wait(1.00f)
                .ScaleTo(this, Vector3.one * 3f, 0.5f, EaseType.linear)
                .Wait(1.00f)
                .Run();
        }
    }
}
