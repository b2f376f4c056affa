/*
 * The swab picture inside ToolCottonSwab, with no behaviour of its own. The holder reads its rect
 * size and flips its scale.
 */
using static ZennoVik.Assemblies.Base;
using ZennoVik.Assemblies.Core;

namespace Assemblies.Pavilion04.PlaqueCheck
{
    public class ToolCottonSwabImage : ZennoVik.Assemblies.Core.Image, IAssemblySprite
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
