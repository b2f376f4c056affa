/*
 * Background for the mission-clear screen. After the base Perform, it spins a full 360 degrees
 * about Z every 4 s, at a linear rate and looping.
 */
using static ZennoVik.Assemblies.Base;
using ZennoVik.Assemblies.Core;

namespace Assemblies.Pavilion05.Map
{
    public class MissionClearBackground : Image, IAssemblyRawImage
    {

        public MissionClearBackground()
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

            RotateToZ(360, 4, ZennoVik.Tweens.EaseType.linear, ZennoVik.Tweens.LoopType.loop);
        }
    }
}
