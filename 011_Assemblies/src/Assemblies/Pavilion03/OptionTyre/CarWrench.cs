/*
 * Wrench image that is placed beside a given point and shown at once, then faded out over 0.5
 * seconds by Hide.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using static ZennoVik.Assemblies.Base;
using ZennoVik.Assemblies.Core;
using ZennoVik.Tweens;

namespace Assemblies.Pavilion03.OptionTyre
{
    public class CarWrench : Image, IAssemblySprite
    {
        #region Constructor
        public CarWrench() {}
        #endregion

        #region Implementations

        #region Base
        public override void Prepare()
        {
            base.Prepare();

            this.onPrepareDelegateList.Add(() =>
            {
                return true;
            });
        }
        public override IEnumerator Perform()
        {
            yield return StartCoroutine(base.Perform());
        }
        #endregion

        #region Helpers
        public void Show(Vector2 position)
        {
            // Offsets it 100 units to the left and 100 up in y, so a point at (200, 50) places it
            // at (100, 150). Alpha is set at once with no fade, unlike Hide.
            this.position = new Vector2(position.x - 100f, position.y + 100f);

            this.alpha = 1f;
        }
        public void Hide()
        {
            this.FadeOut(0.5f, EaseType.easeInOutSine);
        }
        #endregion
        #endregion
    }
}
