/*
 * Sprite image for the board with no behaviour of its own: its prepare delegate returns true, and
 * Perform defers to the base.
 */
using System.Collections;

namespace Assemblies.Pavilion01.Processing
{
    public class Board : ZennoVik.Assemblies.Core.Image, ZennoVik.Assemblies.Core.IAssemblySprite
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
