using ZennoVik;
using ZennoVik.Assemblies.Core;

namespace Assemblies.Pavilion01.Prepare
{
    /// <summary>
    /// What has been put into the bowl so far; index counts the drops and stirs done, one image each.
    /// </summary>
    public class BowlPut : ZennoVik.Assemblies.Core.Image, IAssemblySprite
    {
        private int _index;

        public int index
        {
            get { return _index; }
            set { _index = value; imageName = "bowl_put_{0:D2}".Sprintf(value); }
        }

        public override void Prepare()
        {
            base.Prepare();
            onPrepareDelegateList.Add(() => { index = _index; return true; });
        }
    }
}
