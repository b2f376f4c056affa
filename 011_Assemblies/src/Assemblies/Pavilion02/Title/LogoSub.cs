/*
 * Sub title logo that is parked off screen during Prepare and bounces up to Y 300 over 1 s when
 * shown.
 */
using System.Collections;
using UnityEngine;
using static ZennoVik.Assemblies.Base;
using ZennoVik.Assemblies.Core;
using ZennoVik.Tweens;

namespace Assemblies.Pavilion02.Title
{
    public class LogoSub : Image, IAssemblySprite
    {
        public override void Prepare()
        {
            base.Prepare();

            onPrepareDelegateList.Add(() =>
            {
                // Y becomes minus the screen height plus its own height, e.g. a screen of 1920 and
                // a height of 200 give -2120; X is kept.
                position = new Vector2(position.x, -(Root.instance.screenDimension.y + rect.sizeDelta.y));

                return true;
            });
        }

        public override IEnumerator Perform()
        {
            yield return StartCoroutine(base.Perform());
        }

        public void Show()
        {
            MoveToY(300, 1f, EaseType.easeOutBounce);
        }
    }
}
