using ZennoVik;
using ZennoVik.Assemblies.Core;

namespace Assemblies.Pavilion01.Prepare
{
    /// <summary>
    /// The batter while it is stirred. phase numbers the stir (its sheet is Stir/{dough}/Mix/{phase:D2});
    /// process is the step within it, one image each.
    /// </summary>
    public class BowlStir : ZennoVik.Assemblies.Core.Image, IAssemblySprite
    {
        private int _process;

        public int phase;

        public int process
        {
            get { return _process; }
            set { _process = value; imageName = "mix_{0:D2}".Sprintf(value); }
        }

        public override void Prepare()
        {
            base.Prepare();
            onPrepareDelegateList.Add(() => { alpha = 0f; return true; });
        }

        /// <summary>
        /// Starts the next stir from its first image.
        /// </summary>
        public void In()
        {
            phase++;
            spriteSheetName = "Pavilion01/Prepare/Stir/{0}/Mix/{1:D2}".Sprintf(Models.Pavilion01.Cake.instance.doughType.ToString(), phase);
            process = 0;
            alpha = 1f;
        }

        public void Hide()
        {
            alpha = 0f;
        }
    }
}
