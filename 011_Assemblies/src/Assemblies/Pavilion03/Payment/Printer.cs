/*
 * A receipt printer built from three parts: body, receipt and cover are created in that order
 * during Perform, and only the receipt is kept in a field. ShowReceipt plays the receipt sound and
 * then slides the receipt out; Destroy removes the printer's game object.
 */
using UnityEngine;
using ZennoVik.Assemblies.Core;
using ZennoVik.Libraries;
using ZennoVik.Managers;
using ZennoVik.Tweens;
using ZennoVik.Utilities;
using static ZennoVik.Utilities.Sequence;
using Models.Pavilion03;

namespace Assemblies.Pavilion03.Payment
{
    public class Printer : ZennoVik.Assemblies.Core.Rect
    {
        private Receipt receipt;

        public Printer() : base()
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
            Instantiate<PrinterBody>();
            // Kept so ShowReceipt can reach it; calling ShowReceipt before Perform has run would
            // find it null.
            receipt = Instantiate<Receipt>();
            Instantiate<PrinterCover>();
        }

        public void ShowReceipt()
        {
            // The sound path is built from the payment Container's prefix, matching the path it
            // queues.
            sequence.Init("ShowReceipt").
                PlaySE($"{Container.RESOURCE_PREFIX}SE_receipt").
                Add(() =>
                {
                    receipt.Show();
                }).
                Run();
        }

        public void Destroy()
        {
            // Destroys this game object; the Container calls it one second after the scene behind
            // has been shown.
            GameObject.Destroy(gameObject);
        }
    }
}
