/*
 * Balloon image of the ordered Hamburg type, created by Balloon.Perform.
 */
using System.Collections;
using ZennoVik;
using ZennoVik.Assemblies.Core;
using ZennoVik.Assemblies.Core.Images;
using ZennoVik.Assemblies.Core.Sprites;

namespace Assemblies.Pavilion02.Order
{
    public class BalloonHamburg : ZennoVik.Assemblies.Core.Image, IAssemblySprite
    {
        public BalloonHamburg()
        {
        }

        public override void Prepare()
        {
            base.Prepare();
            onPrepareDelegateList.Add(() =>
            {
                // The image name is the Hamburg model's typeLowerString at preparation time. The
                // "{0}" format leaves it unchanged.
                imageName = "{0}".Sprintf(Models.Pavilion02.Hamburg.instance.typeLowerString);
                return true;
            });
        }

        public override IEnumerator Perform()
        {
            yield return StartCoroutine(base.Perform());
        }
    }
}
