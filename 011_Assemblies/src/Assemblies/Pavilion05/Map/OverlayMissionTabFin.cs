/*
 * Plain image laid over a mission tab once the tab is checked; OverlayMissionTab.DoCheck creates
 * it. Its prepare check always succeeds and Perform only runs the base behaviour.
 */
using System.Collections;
using ZennoVik;
using static ZennoVik.Assemblies.Base;
using ZennoVik.Assemblies.Core;

////////////////////////////////////////////////////////////////////////////////////////
///
namespace Assemblies.Pavilion05.Map
{
    public class OverlayMissionTabFin : Image, IAssemblySprite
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
        }
    }
}
