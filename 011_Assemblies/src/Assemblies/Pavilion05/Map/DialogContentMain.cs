/*
 * Plain image inside the mission dialog's content. Its prepare delegate always succeeds and its
 * Perform only runs the base behaviour, so its whole look comes from the base Image setup.
 */
using static ZennoVik.Assemblies.Base;
using ZennoVik.Assemblies.Core;

namespace Assemblies.Pavilion05.Map
{
    public class DialogContentMain : Image, IAssemblySprite
    {

        public DialogContentMain()
        {
           
        }

        public override void Prepare()
        {
            base.Prepare();

            onPrepareDelegateList.Add(delegate()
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
