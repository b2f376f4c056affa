/*
 * Table image of the order scene, created by Container.Perform. It adds nothing to the base image,
 * and its one prepare step finishes at once.
 */
using System.Collections;
using ZennoVik;
using ZennoVik.Assemblies.Core;
using ZennoVik.Assemblies.Core.Images;
using ZennoVik.Assemblies.Core.Sprites;

namespace Assemblies.Pavilion02.Order
{
    public class Table : ZennoVik.Assemblies.Core.Image, IAssemblySprite
    {
        public Table()
        {
        }

        public override void Prepare()
        {
            base.Prepare();
            onPrepareDelegateList.Add(() => true);
        }

        public override IEnumerator Perform()
        {
            yield return StartCoroutine(base.Perform());
        }
    }
}
