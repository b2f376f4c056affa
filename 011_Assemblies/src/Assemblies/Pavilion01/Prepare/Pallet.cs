/*
 * Shows a pallet sprite whose image set depends on the cake type: "chocolate" for Cake14 and
 * "normal" for every other type. Prepare sets the first frame, and Perform attaches a sprite
 * animation built on the same name prefix plus a Penetratable component. Show and Hide only set
 * alpha, and MotionCircle starts a looping circular motion.
 */
using System.Collections;
using System.Collections.Generic;
using ZennoVik;
using ZennoVik.Assemblies.Core;
using ZennoVik.Behaviours;
using ZennoVik.Tweens;
using ZennoVik.Utilities;
using Models.Pavilion01;
using Models.Pavilion01.Enumerates;
using UnityEngine;
using Image = ZennoVik.Assemblies.Core.Image;

namespace Assemblies.Pavilion01.Prepare
{
    public class Pallet : Image, IAssemblySprite
    {
        public Pallet()
        {
        }

        /// <summary>
        /// Worked out on every read from Cake.instance.cakeType, so Prepare and Perform each use
        /// the cake type current at their call.
        /// </summary>
        private string imageNameSuffix
        {
            get
            {
                string suffix = string.Empty;

                switch (Cake.instance.cakeType)
                {
                    case CakeType.Cake14:
                        suffix = "chocolate";
                        break;

                    default:
                        suffix = "normal";
                        break;
                }

                return suffix;
            }
        }

        public override void Prepare()
        {
            base.Prepare();

            onPrepareDelegateList.Add(() =>
            {
                // For example, Cake14 gives "pallet_chocolate_01" and any other type gives
                // "pallet_normal_01".
                imageName = "pallet_{0}_01".Sprintf(imageNameSuffix);

                return true;
            });
        }

        public override IEnumerator Perform()
        {
            yield return StartCoroutine(base.Perform());

            Penetratable.AddComponentTo(this, Penetratable.PenetrateFlags.ALL);
            // Uses the same prefix as the frame name set in Prepare, so the animation stays in the
            // same image set.
            SpriteAnimation.AddComponentTo(this, "pallet_{0}_".Sprintf(imageNameSuffix), 4);
        }

        public void Show()
        {
            alpha = 1f;
        }

        public void Hide()
        {
            alpha = 0f;
        }

        public void MotionCircle()
        {
            // The loop type makes the circle repeat until another motion replaces it.
            CircleMove(100f, 30f, 2f, true, LoopType.loop);
        }
    }
}
