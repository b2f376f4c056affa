/*
 * A plain sprite for the fuel gauge; FuelGaugeMask creates it in its Perform, and it adds no
 * behaviour beyond a prepare step that returns true.
 */
using ZennoVik.Assemblies.Core;

namespace Assemblies.Pavilion03.Refuel
{
    public class FuelGauge : Image, IAssemblySprite
    {
        public FuelGauge() : base()
        {
        }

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
            yield return StartCoroutine(base.Perform());
        }
    }
}
