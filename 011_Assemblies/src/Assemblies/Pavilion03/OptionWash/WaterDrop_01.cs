/*
 * One water-drop overlay on the car, covering the left-middle strip of the screen. Each towel
 * position passed to Wipe that falls in the strip adds one to a count and plays a wipe sound if
 * none is playing. At Car.WIPE_AMOUNT hits, the drop marks itself wiped, reports to
 * Container.Wiped, fades out and is destroyed.
 */
using System.Collections;
using Assemblies.Pavilion03.OptionWash;
using ZennoVik;
using ZennoVik.Assemblies.Core;
using ZennoVik.Libraries;
using ZennoVik.Tweens;
using ZennoVik.Utilities;
using Models.Pavilion03;
using UnityEngine;
using Image = ZennoVik.Assemblies.Core.Image;

namespace Assemblies.Pavilion03.OptionWash
{
    public class WaterDrop_01 : Image, IAssemblySprite
    {
        /// <summary>
        /// Once this is true, Wipe returns at once, so the drop reports to the container only once.
        /// </summary>
        private bool wiped;

        /// <summary>
        /// Counts drag events inside the strip, not distance moved, so faster event rates clear the
        /// drop sooner.
        /// </summary>
        private int wipeAmount;

        public override void Prepare()
        {
            base.Prepare();

            onPrepareDelegateList.Add(delegate
            {
                // The sheet name depends on the car model: model 0 gives WaterDrop_01, the same
                // sheet that the container loads.
                spriteSheetName = string.Format("Pavilion03/OptionWash/WaterDrop_{0:D2}", (int)Models.Pavilion03.Car.instance.model + 1);
                imageName = "water_drop_01";
                return true;
            });
        }
        
        public override IEnumerator Perform()
        {
            yield return StartCoroutine(base.Perform());
        }

        public void Show()
        {
            FadeIn(1.0f, EaseType.easeInOutSine, LoopType.none);
        }

        public void Wipe(Vector2 position)
        {
            if (wiped)
            {
                return;
            }
            
            // The strip runs from three quarters to one quarter of the half-width left of centre.
            // With a width of 1920, that is -720 < x < -240. Both bounds are strict.
            if (-(Root.instance.screenDimension.x / 2.0f / 4.0f * 3.0f) < position.x && position.x < -(Root.instance.screenDimension.x / 2.0f / 4.0f))
            {
                // The full screen height counts: with a height of 1080, -540 < y < 540.
                if (-(Root.instance.screenDimension.y / 2.0f) < position.y && position.y < Root.instance.screenDimension.y / 2.0f)
                {
                    wipeAmount++;

                    // Checking first stops the wipe sound from restarting on every drag event.
                    if (!ResourceLoader.instance.IsPlayingSE())
                    {
                        ResourceLoader.instance.PlaySE("Pavilion03/OptionWash/SE_wipe");
                    }

                    // Reached on the 100th hit inside the strip.
                    if (Car.WIPE_AMOUNT <= wipeAmount)
                    {
                        sequence
                            .Init("WipedWaterDrop_01")
                            .Add(delegate
                            {
                                wiped = true;
                                Container.instance.Wiped();
                            })
                            .FadeOutWithWait(this, 0.5f, EaseType.easeInOutSine, LoopType.none)
                            .Add(delegate { Destroy(gameObject); })
                            .Run();
                    }
                }
            }
        }
    }
}
