/*
 * The centre water-drop overlay on the car. Wipe counts towel positions that fall in the middle
 * strip of the screen and plays the wipe sound when no sound effect is playing. Once the count
 * reaches Car.WIPE_AMOUNT, the drop sets its wiped flag, calls Container.Wiped, fades out over
 * half a second and destroys itself.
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
    public class WaterDrop_02 : Image, IAssemblySprite
    {
        /// <summary>
        /// Once set, further Wipe calls return early, so this drop adds exactly one to the
        /// container's count.
        /// </summary>
        private bool wiped;

        /// <summary>
        /// Counts hits, not distance: each drag event inside the strip adds one.
        /// </summary>
        private int wipeAmount;

        public override void Prepare()
        {
            base.Prepare();

            onPrepareDelegateList.Add(delegate
            {
                // Uses the same model-based sheet as the other drops. Model 0 gives WaterDrop_01,
                // and image water_drop_02 is taken from it.
                spriteSheetName = string.Format("Pavilion03/OptionWash/WaterDrop_{0:D2}", (int)Models.Pavilion03.Car.instance.model + 1);
                imageName = "water_drop_02";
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
            
            // The strip is one quarter of the half-width on each side of centre. With a width of
            // 1920, that is -240 < x < 240, which borders the WaterDrop_01 strip at -240.
            if (-(Root.instance.screenDimension.x / 2.0f / 4.0f) < position.x && position.x < Root.instance.screenDimension.x / 2.0f / 4.0f)
            {
                // The whole screen height is accepted: with a height of 1080, -540 < y < 540.
                if (-(Root.instance.screenDimension.y / 2.0f) < position.y && position.y < Root.instance.screenDimension.y / 2.0f)
                {
                    wipeAmount++;
                    
                    // The sound plays only if no sound effect is already playing, so the wipe
                    // sound is not restarted on every event.
                    if (!ResourceLoader.instance.IsPlayingSE())
                    {
                        ResourceLoader.instance.PlaySE("Pavilion03/OptionWash/SE_wipe");
                    }
                    
                    // The 100th qualifying hit starts the clear sequence.
                    if (Car.WIPE_AMOUNT <= wipeAmount)
                    {
                        sequence
                            .Init("WipedWaterDrop_02")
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
