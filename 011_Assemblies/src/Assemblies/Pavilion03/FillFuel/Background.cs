/*
 * The raw-image background of the fuel-filling screen, with no behaviour beyond the base Image
 * setup.
 */
using System.Collections;
using static ZennoVik.Assemblies.Base;
using ZennoVik.Assemblies.Core;

namespace Assemblies.Pavilion03.FillFuel {
  public class Background : Image, IAssemblyRawImage {

    public Background() : base() {}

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
