/*
 * The wiping towel. It fades in and out over a quarter second, and the container moves it to the
 * pointer position on each press or drag event.
 */
using System.Collections;
using ZennoVik;
using ZennoVik.Assemblies.Core;
using ZennoVik.Tweens;
using ZennoVik.Utilities;
using UnityEngine;
using Image = ZennoVik.Assemblies.Core.Image;

namespace Assemblies.Pavilion03.OptionWash
{
    public class Towel : Image, IAssemblySprite
    {
        public override void Prepare()
        {
            base.Prepare();

            onPrepareDelegateList.Add(delegate
            {
                return true;
            });
        }

        public override IEnumerator Perform()
        {
            yield return StartCoroutine(base.Perform());
        }

        public void Show()
        {
            FadeIn(0.25f, EaseType.linear, LoopType.none);
        }

        public void Move(Vector2 position)
        {
            // Sets the position directly with no tween, so the towel tracks the pointer without
            // lag.
            this.position = position;
        }

        public void Hide()
        {
            FadeOut(0.25f, EaseType.linear, LoopType.none);
        }
    }
}
