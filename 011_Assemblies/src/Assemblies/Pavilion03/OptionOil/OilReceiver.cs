/*
 * Image element that only fades itself: Show fades it in and Hide fades it out, each over 0.5
 * seconds with a sine ease.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using static ZennoVik.Assemblies.Base;
using ZennoVik.Assemblies.Core;
using ZennoVik.Tweens;
using ZennoVik.Utilities;
using Image = ZennoVik.Assemblies.Core.Image;

namespace Assemblies.Pavilion03.OptionOil
{
    public class OilReceiver : Image, IAssemblySprite
    {
        #region Constructor
        public OilReceiver() {}
        #endregion

        #region Implementations

        #region Base
        public override void Prepare()
        {
            base.Prepare();

            // Step with no work that always returns true, so this element adds no condition to
            // preparation.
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
            this.FadeIn(0.5f, EaseType.easeInOutSine);
        }
        public void Hide()
        {
            this.FadeOut(0.5f, EaseType.easeInOutSine);
        }
        #endregion
        #endregion
    }
}
