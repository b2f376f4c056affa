/*
 * Creates a row of OilCan children inside a rect with a canvas group, and shows or hides them
 * together. Prepare adds the canvas group and allocates the array, and a second step reports false
 * until uCanvasGroup exists. Perform fills the array, so Show and Hide expect Perform to have run
 * first.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using static ZennoVik.Assemblies.Base;
using ZennoVik.Assemblies.Core;
using ZennoVik.Tweens;

namespace Assemblies.Pavilion03.OptionOil
{
    public class OilCans : ZennoVik.Assemblies.Core.Rect
    {
        #region Constants
        /// <summary>
        /// Sets the array length, and so the number of cans Perform creates; OilCan's x layout
        /// covers indexes 0 to 2.
        /// </summary>
        private const int AMOUNT = 3;
        #endregion

        #region Variables
        private OilCan[] oils;
        #endregion

        #region Constructor
        public OilCans() {}
        #endregion

        #region Implementations
        #region Base
        public override void Prepare()
        {
            base.Prepare();

            this.onPrepareDelegateList.Add(() =>
            {
                this.AddCanvasGroup(false, false, false);

                this.oils = new OilCan[AMOUNT];

                return true;
            });

            this.onPrepareDelegateList.Add(() =>
            {
                // Holds this step at false until the group added by the previous step is present.
                if (this.uCanvasGroup == null)
                    return false;

                return true;
            });
        }
        public override IEnumerator Perform()
        {
            yield return StartCoroutine(base.Perform());

            for (int i = 0; i < this.oils.Length; i++)
            {
                this.oils[i] = this.Instantiate<OilCan>();
                // The index is assigned after Instantiate returns, and OilCan's prepare step
                // reports false until it is set.
                this.oils[i].index = i;
            }
        }
        #endregion

        #region Helpers
        public void Show()
        {
            this.FadeIn(0.5f, EaseType.easeInOutSine);

            for (int i = 0; i < this.oils.Length; i++)
            {
                this.oils[i].Activate();
            }
        }
        /// <summary>
        /// Cans stop taking presses before the fade-out starts; Show fades in and activates them in
        /// the same call.
        /// </summary>
        public void Hide()
        {
            for (int i = 0; i < this.oils.Length; i++)
            {
                this.oils[i].Deactivate();
            }

            this.FadeOut(0.5f, EaseType.easeInOutSine);
        }
        #endregion
        #endregion
    }
}
