/*
 * Grows the gauge mask's width by a fixed step on each Increase call until the width passes the
 * limit for the ordered quantity, then counts the surplus instead. Completed is true while that
 * surplus is above zero. When the surplus exceeds 100, the overflow voice plays and both the width
 * and the surplus return to zero.
 */
using UnityEngine;
using ZennoVik.Assemblies.Core;
using ZennoVik.Libraries;
using Models.Pavilion03;

namespace Assemblies.Pavilion03.Refuel
{
    public class FuelGaugeMask : Image, IAssemblySprite
    {
        /// <summary>
        /// Step added to the width, or to the surplus once past the limit, on each Increase.
        /// </summary>
        private const  float                                  INCREASE_AMOUNT = 1.95f;
        private const  float                                  CONSIDER_AMOUNT = 100.0f;
        private        float                                  considerAmount = 0.0f;

        public FuelGaugeMask() : base()
        {
        }

        public override void Prepare()
        {
            base.Prepare();
            onPrepareDelegateList.Add(() =>
            {
                return true;
            });
        }

        public override System.Collections.IEnumerator Perform()
        {
            yield return StartCoroutine(base.Perform());
            Instantiate<FuelGauge>();
        }

        public void Increase()
        {
            if (PermissibleRange())
            {
                rect.sizeDelta = new Vector2(rect.sizeDelta.x + INCREASE_AMOUNT, rect.sizeDelta.y);
            }
            else
            {
                // Past the limit, 52 more calls are needed to reset, since 51 × 1.95 = 99.45 is
                // not above 100 but 52 × 1.95 = 101.4 is.
                considerAmount += INCREASE_AMOUNT;
                if (CONSIDER_AMOUNT < considerAmount)
                {
                    ResourceLoader.instance.PlayVoice($"{Container.RESOURCE_PREFIX}VO_overflow");
                    rect.sizeDelta  = new Vector2(0.0f, rect.sizeDelta.y);
                    considerAmount  = 0.0f;
                }
            }
        }

        public bool Completed()
        {
            return 0.0f < considerAmount;
        }

        private bool PermissibleRange()
        {
            // The checks use <=, so the width grows until it first passes the limit: starting from
            // 0 with Liter10, the 111th call brings it to 216.45 and later calls go to the
            // surplus. An unlisted quantity returns false.
            switch (GameData.instance.orderQuantity)
            {
                case GameData.OrderQuantity.Liter10:
                    return rect.sizeDelta.x <= 216.0f;

                case GameData.OrderQuantity.Liter20:
                    return rect.sizeDelta.x <= 434.0f;

                case GameData.OrderQuantity.Liter30:
                    return rect.sizeDelta.x <= 650.0f;

                case GameData.OrderQuantity.Full:
                    return rect.sizeDelta.x <= 868.0f;
            }
            return false;
        }
    }
}
