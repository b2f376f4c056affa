/*
 * Staff image that records its laid-out position in Prepare and then shifts itself left. When
 * shown, it slides back to the recorded X over 0.5 s.
 */
using System.Collections;
using UnityEngine;
using static ZennoVik.Assemblies.Base;
using ZennoVik.Assemblies.Core;
using ZennoVik.Tweens;

namespace Assemblies.Pavilion02.Title
{
    public class StaffBoy : Image, IAssemblySprite
    {
        Vector2 targetPosition;

        public override void Prepare()
        {
            base.Prepare();

            onPrepareDelegateList.Add(() =>
            {
                targetPosition = position;
                // X is minus half the screen width and half its own width, e.g. 1080 and 400 give
                // -740; Y stays.
                position = new Vector2(-(Root.instance.screenDimension.x / 2 + rect.sizeDelta.x / 2), position.y);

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
