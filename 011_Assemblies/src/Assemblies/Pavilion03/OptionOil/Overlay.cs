/*
 * Dimming layer: Show tweens its alpha only part of the way rather than fading it fully in, and
 * Hide fades it out completely over 0.5 seconds.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using static ZennoVik.Assemblies.Base;
using ZennoVik.Assemblies.Core;
using ZennoVik.Tweens;

namespace Assemblies.Pavilion03.OptionOil
{
    public class Overlay : Image, IAssemblySprite
    {
        #region Constructor
        public Overlay() {}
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
        public void Show()
        {
            // Both values are 0.5, so the result is half opacity over half a second, whichever
            // order AlphaTo takes them in.
            this.AlphaTo(0.5f, 0.5f, EaseType.easeInOutSine);
        }
        public void Hide()
        {
            this.FadeOut(0.5f, EaseType.easeInOutSine);
        }
        #endregion
        #endregion
    }
}
