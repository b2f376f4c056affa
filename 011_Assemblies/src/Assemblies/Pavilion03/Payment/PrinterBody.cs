/*
 * A raw image part of the printer with no behaviour beyond the base image: its prepare step only
 * returns true, and Perform only runs the base Perform.
 */
using ZennoVik.Assemblies.Core;

namespace Assemblies.Pavilion03.Payment
{
    public class PrinterBody : Image, IAssemblyRawImage
    {
        public PrinterBody() : base()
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
