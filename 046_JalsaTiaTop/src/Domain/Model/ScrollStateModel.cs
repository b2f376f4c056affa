/*
 * Scroll state for pages of app icons, with a threshold derived from the number of elements.
 */
using CAFU.Core.Domain.Model;
using UniRx;
using UnityEngine;

namespace JalsaTia.Top.Domain.Model
{
    public class ScrollStateModel : IScrollStateModel
    {
        public int ElementCount { get; set; }

        public Vector2 InitialPosition { get; set; }

        public IntReactiveProperty CurrentIndex { get; } = new IntReactiveProperty(0);

        /// <summary>
        /// With 5 elements the result is a quarter of the constant; an ElementCount of 1 divides by
        /// zero, and the result is not finite.
        /// </summary>
        public Vector2 CalculateThreshold()
        {
            return new Vector2(((1 / ((float)ElementCount - 1)) * Application.Constant.ZennoVikAppScrollThreshold), 0);
        }
    }
}
