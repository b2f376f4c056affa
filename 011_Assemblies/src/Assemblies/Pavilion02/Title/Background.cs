/*
 * Raw-image background for the title screen; its Prepare hook only returns true and Perform adds
 * nothing beyond the base behaviour.
 */
using System.Collections;
using static ZennoVik.Assemblies.Base;
using ZennoVik.Assemblies.Core;

namespace Assemblies.Pavilion02.Title
{
    public class Background : Image, IAssemblyRawImage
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
