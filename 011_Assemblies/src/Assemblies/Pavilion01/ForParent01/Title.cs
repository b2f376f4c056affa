using System.Collections;
using ZennoVik.Assemblies.Core;

namespace Assemblies.Pavilion01.ForParent01
{
    /// <summary>
    /// The page's title image, with no behaviour of its own.
    /// </summary>
    public class Title : Image, IAssemblySprite
    {
        public override void Prepare()
        {
            base.Prepare();
            onPrepareDelegateList.Add(() => { return true; });
        }
    }
}
