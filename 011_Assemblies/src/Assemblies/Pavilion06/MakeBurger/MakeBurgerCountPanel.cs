/*
 * Rect container for the count gauge. Perform creates a MakeBurgerCountGauge, and StartTimer and
 * StopTimer forward to it. Both need Perform to have finished first, because gauge is null until
 * then.
 */
using UnityEngine;
using System.Collections;
using ZennoVik;
using ZennoVik.Assemblies.Core;
using Rect = ZennoVik.Assemblies.Core.Rect;

namespace Assemblies.Pavilion06.MakeBurger
{
    public class MakeBurgerCountPanel : Rect
    {
        private MakeBurgerCountGauge gauge;

        public MakeBurgerCountPanel()
        {
        }

        public override void Prepare()
        {
            base.Prepare();

            onPrepareDelegateList.Add(() => {
                return true;
            });
        }

        public override IEnumerator Perform()
        {
            yield return StartCoroutine(base.Perform());

            // Stored so the timer calls below can reach the gauge.
            gauge = Instantiate<MakeBurgerCountGauge>();
        }

        public void StartTimer()
        {
            gauge.StartTimer();
        }

        public void StopTimer()
        {
            gauge.StopTimer();
        }
    }
}
