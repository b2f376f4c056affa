/*
 * The central piece of the mask transition: after one second it scales to three times its size
 * over half a second, then waits one more second.
 */
using ZennoVik.Assemblies.Core;

namespace Assemblies.Pavilion05.Recycle
{
    public class AnimMaskMain : Image, IAssemblyRawImage
    {
        public override void Prepare()
        {
            base.Prepare();
            onPrepareDelegateList.Add(OnPrepareAnimMaskMain);
        }
        private bool OnPrepareAnimMaskMain()
        {
            return true;
        }

        public override System.Collections.IEnumerator Perform()
        {
            yield return StartCoroutine(base.Perform());

            // The timing matches AnimMaskSide, so the centre grows while the side pieces move
            // away.
            sequence.InitOrLoad("Init", false, -1)
                .Wait(1f)
                .ScaleTo(this, UnityEngine.Vector3.one * 3f, 0.5f, ZennoVik.Tweens.EaseType.linear, ZennoVik.Tweens.LoopType.none)
                .Wait(1f)
                .Run();
        }
    }
}
