using ZennoVik.Assemblies.Core;

namespace Assemblies.Pavilion01.Prepare
{
    /// <summary>
    /// The flavour just dropped in, not yet stirred; it waits unseen until faded in.
    /// </summary>
    public class BowlMarble : ZennoVik.Assemblies.Core.Image, IAssemblySprite
    {
        public override void Prepare()
        {
            base.Prepare();
            onPrepareDelegateList.Add(() => { imageName = Models.Pavilion01.Cake.instance.dough.imageNameTasteMarble; alpha = 0f; return true; });
        }
    }
}
