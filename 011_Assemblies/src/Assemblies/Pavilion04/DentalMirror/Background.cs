/*
 * A tall background image. GetMoveY gives the distance by which its height exceeds the screen,
 * less 150, and Move slides it by a given amount over 2 s.
 */
using System.Collections;
using System.Collections.Generic;
using ZennoVik;
using static ZennoVik.Assemblies.Base;
using ZennoVik.Assemblies.Core;
using ZennoVik.Tweens;
using static ZennoVik.Utilities.Sequence;
using UnityEngine;

namespace Assemblies.Pavilion04.DentalMirror
{
    public class Background : Image, IAssemblyRawImage
    {
        public override void Prepare()
        {
            base.Prepare();

            this.onPrepareDelegateList.Add(delegate ()
            {
                return true;
            });
        }

        public override IEnumerator Perform()
        {
            yield return this.StartCoroutine(base.Perform());
        }

        public float GetMoveY()
        {
            // For example, a 3000-tall image on a 1920-tall screen gives 3000 - 1920 - 150 = 930.
            // The caller chooses the sign when passing the value to Move.
            return this.rect.sizeDelta.y - Root.instance.screenDimension.y - 150.0f;
        }
        public void Move(float moveY)
        {
            this.MoveByY(moveY, 2.0f, EaseType.easeInOutSine);
        }
    }
}
