using ZennoVik.Assemblies.Core;

namespace Assemblies.Pavilion01.Prepare
{
    /// <summary>
    /// The batter with the flavour stirred in; it waits unseen until faded in.
    /// </summary>
    public class BowlTaste : ZennoVik.Assemblies.Core.Image, IAssemblySprite
    {
        public override void Prepare()
        {
            base.Prepare();
            onPrepareDelegateList.Add(() => { imageName = Models.Pavilion01.Cake.instance.dough.imageNameTasteDough; alpha = 0f; return true; });
        }
    }
}
