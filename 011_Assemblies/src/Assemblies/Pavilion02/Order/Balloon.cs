/*
 * Speech balloon group for the order scene. Perform creates a BalloonFrame and then a
 * BalloonHamburg. Show fades the group in and scales it to Vector3.one, both over half a second
 * with an overshooting back ease. Customer.ShowBalloon is the caller of Show.
 */
using System.Collections;
using ZennoVik;
using ZennoVik.Assemblies.Core;
using ZennoVik.Assemblies.Core.Rects;
using UnityEngine;
using Rect = ZennoVik.Assemblies.Core.Rect;

namespace Assemblies.Pavilion02.Order
{
    public class Balloon : Rect
    {
        public Balloon()
        {
        }

        public override void Prepare()
        {
            base.Prepare();
            onPrepareDelegateList.Add(() =>
            {
                AddCanvasGroup(false, false, false);
                return true;
            });
            // Preparation stays on this step until the canvas group added by the previous step
            // exists.
            onPrepareDelegateList.Add(() =>
            {
                if (uCanvasGroup == null)
                    return false;
                return true;
            });
        }

        public override IEnumerator Perform()
        {
            yield return StartCoroutine(base.Perform());
            Instantiate<BalloonFrame>();
            Instantiate<BalloonHamburg>();
        }

        public void Show()
        {
            FadeIn(0.5f, ZennoVik.Tweens.EaseType.easeOutBack, ZennoVik.Tweens.LoopType.none);
            ScaleTo(Vector3.one, 0.5f, ZennoVik.Tweens.EaseType.easeOutBack, ZennoVik.Tweens.LoopType.none);
        }
    }
}
