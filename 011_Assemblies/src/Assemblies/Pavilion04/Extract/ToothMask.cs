/*
 * Masking image in the extraction scene. It adds nothing beyond the base image's
 * prepare-and-perform lifecycle, and its Prepare delegate reports ready at once.
 */
using static ZennoVik.Assemblies.Base;
using ZennoVik.Assemblies.Core;
using System.Collections;

namespace Assemblies.Pavilion04.Extract {
    public class ToothMask : Image, IAssemblySprite {
        public ToothMask() {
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
