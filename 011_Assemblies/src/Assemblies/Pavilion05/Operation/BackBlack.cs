/*
 * Black screen that covers opening or closing the vending machine. It fades in over 1 s and waits
 * until the raw images the chosen mode needs are loaded. Then it asks the operation container to
 * show the can icons for Open, or to close the machine for Close. After another second it fades
 * out over 1 s, plays the door-close voice unless opening, and destroys itself. Mode must be set,
 * since None fails prepare.
 */
using System.Collections;
using ZennoVik;
using static ZennoVik.Assemblies.Base;
using ZennoVik.Assemblies.Core;
using ZennoVik.Libraries;
using ZennoVik.Tweens;
using UnityEngine;
using static ZennoVik.Utilities.Sequence;

////////////////////////////////////////////////////////////////////////////////////////
///
namespace Assemblies.Pavilion05.Operation
{
    public class BackBlack : Image, IAssemblyRawImage
    {
        public enum Mode
        {
            Open,
            Close,
            None,
        }

        /// <summary>
        /// None means unset and makes the prepare check report failure.
        /// </summary>
        public Mode mode = Mode.None;

        //////////
        public override void Prepare()
        {
            base.Prepare();

            onPrepareDelegateList.Add(delegate()
            {
                if (this.mode == Mode.None)
                {
                    return false;
                }

                return true;
            });
        }

        public override IEnumerator Perform()
        {
            yield return StartCoroutine(base.Perform());

            // Each 1.05 s wait is slightly longer than the 1 s fade before it, so the next step
            // starts only after the fade has ended.
            sequence.InitOrLoad("Init")
                .Add(delegate ()
                {
                    this.AlphaTo(1f, 1f, EaseType.linear);
                })
                .Wait(1.05f)
                .WaitForResult(delegate() {
                    // The sequence waits here until this returns true. Open needs only the base
                    // image, while Close needs both the closed and the open machine images.
                    if (this.mode == Mode.Open)
                    {
                        return ResourceLoader.instance.IsReadyRawImage("Pavilion05/Operation/vender_base");
                    }
                    else
                    {
                        return ResourceLoader.instance.IsReadyRawImage("Pavilion05/Operation/vender_close")
                            && ResourceLoader.instance.IsReadyRawImage("Pavilion05/Operation/vender_open");
                    }
                })
                .Add(delegate ()
                {
                    // This runs while the screen is fully black, so the container's change is
                    // hidden behind it.
                    if (this.mode == Mode.Open)
                    {
                        global::Assemblies.Pavilion05.Operation.Container.instance.ShowCanIcons();
                    }
                    else if (this.mode == Mode.Close)
                    {
                        global::Assemblies.Pavilion05.Operation.Container.instance.CloseVendingMachine();
                    }
                })
                .Wait(1.05f)
                .Add(delegate ()
                {
                    this.AlphaTo(0f, 1f, EaseType.linear);
                })
                .Wait(1.05f)
                .Add(delegate ()
                {
                    // Mode can only be Open or Close here, so the voice plays only when closing.
                    if (this.mode != Mode.Open)
                    {
                        ResourceLoader.instance.PlayVoice("Pavilion05/Operation/VO_replenish_door_close");
                    }
                    // From start to destruction the screen lives about 4.2 s plus however long the
                    // image loading takes.
                    Destroy(this.gameObject);
                })
                .Run();
        }
    }
}
