/*
 * Mirror of the boy image: Prepare saves the laid-out position and shifts the image right, and
 * Show slides it back to the saved X over 0.5 s.
 */
using System.Collections;
using UnityEngine;
using static ZennoVik.Assemblies.Base;
using ZennoVik.Assemblies.Core;
using ZennoVik.Tweens;

namespace Assemblies.Pavilion02.Title
{
    public class StaffGirl : Image, IAssemblySprite
    {
        Vector2 targetPosition;

        public override void Prepare()
        {
            base.Prepare();

            onPrepareDelegateList.Add(() =>
            {
                targetPosition = position;

                // Half the screen width plus half its own width, e.g. 1080 and 400 give 740; Y is
                // unchanged.
                position = new Vector2(Root.instance.screenDimension.x / 2 + rect.sizeDelta.x / 2, position.y);

                return true;
            });
        }

        public override IEnumerator Perform()
        {
            yield return StartCoroutine(base.Perform());
        }

        public void Show()
        {
            MoveToX(targetPosition.x, 0.5f, EaseType.easeInOutSine);
        }
    }
}
