/*
 * Static background for the menu screen. It uses only the base image lifecycle, with a Prepare
 * delegate that reports ready immediately.
 */
using static ZennoVik.Assemblies.Base;
using ZennoVik.Assemblies.Core;
using System.Collections;

namespace Assemblies.Pavilion04.Menu {
    public class Background : Image, IAssemblySprite{
        public Background() {
        }

        public override void Prepare() {
            base.Prepare();

            onPrepareDelegateList.Add(() => {
                return true;
            });
        }

        public override IEnumerator Perform() {
            yield return StartCoroutine(base.Perform());
        }
    }
}
