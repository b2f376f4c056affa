/*
 * Plain sprite image for the back of the pouring bowl: its prepare delegate only returns true, and
 * Perform only runs the base coroutine.
 */
using System.Collections;
using ZennoVik.Assemblies.Core;

namespace Assemblies.Pavilion01.Prepare
{
    public class PourBowlBack : ZennoVik.Assemblies.Core.Image, IAssemblySprite
    {
        public override void Prepare()
        {
            base.Prepare();
            onPrepareDelegateList.Add(() =>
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
