/*
 * Main title logo image; Show moves it to Y 450 over 1.5 s with a bounce, a duration that Logo
 * waits out before showing the sub logo.
 */
using System.Collections;
using static ZennoVik.Assemblies.Base;
using ZennoVik.Assemblies.Core;
using ZennoVik.Tweens;

namespace Assemblies.Pavilion02.Title
{
    public class LogoMain : Image, IAssemblySprite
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

        public void Show()
        {
            MoveToY(450, 1.5f, EaseType.easeOutBounce);
        }
    }
}
