/*
 * Label for the mission-clear screen. It waits 1.5 s and then drops to y = 300 over 3 s with a
 * bouncing ease, finishing about 4.5 s after Perform.
 */
using static ZennoVik.Assemblies.Base;
using ZennoVik.Assemblies.Core;

namespace Assemblies.Pavilion05.Map
{
    public class MissionClearLabel : Image, IAssemblySprite
    {

        public MissionClearLabel()
        {
           
        }

        public override void Prepare()
        {
            base.Prepare();

            onPrepareDelegateList.Add(delegate()
            {
                return true;
            });
        }

        public override System.Collections.IEnumerator Perform()
        {
            yield return StartCoroutine(base.Perform());

            sequence.InitOrLoad("Init").Wait(1.5f).MoveToYWithWait(this, 300, 3.0f, ZennoVik.Tweens.EaseType.easeOutBounce, ZennoVik.Tweens.LoopType.none).Run();
        }
    }
}
