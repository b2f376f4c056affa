/*
 * Places the sponge image in the oven from the shared Cake model's filled height, and Bake fades
 * it in while raising it by the baked height. Prepare's delegate sets the start position, image
 * name and per-type offsets. Bake reuses adjustPosition so its end point keeps the same offset.
 */
using System.Collections;
using UnityEngine;
using static ZennoVik.Assemblies.Base;
using ZennoVik.Assemblies.Core;
using ZennoVik.Libraries;
using ZennoVik.Tweens;
using static ZennoVik.Utilities.Sequence;

namespace Assemblies.Pavilion01.Oven
{
    public class Sponge : Image, IAssemblyRawImage
    {

        private const float initialPositionY = -75f;
        /// <summary>
        /// Extra vertical offset. It stays 0 unless the cake type is Cake10 or Cake19, where
        /// Prepare sets it to -50.
        /// </summary>
        private float adjustPosition = 0;

        public Sponge()
        {
        }

        public override void Prepare()
        {
            base.Prepare();
            onPrepareDelegateList.Add(delegate ()
            {
                position = new Vector2(0, initialPositionY + Models.Pavilion01.Cake.instance.heightFilled);
                imageName = Models.Pavilion01.Cake.instance.sponge.imageNameBaking;
                switch (Models.Pavilion01.Cake.instance.cakeType)
                {
                    case Models.Pavilion01.Enumerates.CakeType.Cake10:
                    case Models.Pavilion01.Enumerates.CakeType.Cake19:
                        // The shift goes into the start position and is remembered in
                        // adjustPosition for Bake. For example, heightFilled 100 gives a start y
                        // of -75 + 100 - 50 = -25.
                        position += new Vector2(0, -50);
                        adjustPosition = -50;
                        break;
                    case Models.Pavilion01.Enumerates.CakeType.Cake14:
                        scale *= 1.25f;
                        break;
                }
                return true;
            });
        }

        public override IEnumerator Perform()
        {
            yield return StartCoroutine(base.Perform());
        }

        public void Bake()
        {
            sequence.Init("Bake", false, -1).Add(() =>
                    {
                        FadeIn(7.5f, EaseType.easeOutQuad);
                        // The target adds heightBaked to the prepared start. Continuing the
                        // example with heightBaked 30, the target is -50 - 75 + 100 + 30 = 5, a
                        // rise of exactly 30.
                        MoveToY(adjustPosition + initialPositionY 
                            + Models.Pavilion01.Cake.instance.heightFilled + Models.Pavilion01.Cake.instance.heightBaked,
                            5f, EaseType.easeInOutSine);
                    }).Run();
        }
    }
}
