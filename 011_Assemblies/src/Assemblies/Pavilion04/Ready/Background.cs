/*
 * Raw-image background for the ready step with no behaviour of its own. Its prepare delegate
 * returns true with no further checks.
 */
using System.Collections.Generic;
using static ZennoVik.Assemblies.Base;
using ZennoVik.Assemblies.Core;

namespace Assemblies.Pavilion04.Ready
{
    public class Background : ZennoVik.Assemblies.Core.Image, IAssemblyRawImage
    {
        public override void Prepare()
        {
            base.Prepare();

            onPrepareDelegateList.Add(() =>
            {
                return true;
            });
        }

        public override System.Collections.IEnumerator Perform()
        {
            yield return base.Perform();
        }
    }
}
