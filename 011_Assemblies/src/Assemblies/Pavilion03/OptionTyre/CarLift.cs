/*
 * Raw-image lift graphic that Car creates before the car image. It has no helpers, its prepare
 * step always reports ready, and Perform only runs the base coroutine.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using static ZennoVik.Assemblies.Base;
using ZennoVik.Assemblies.Core;
using ZennoVik.Tweens;

namespace Assemblies.Pavilion03.OptionTyre
{
    public class CarLift : Image, IAssemblyRawImage
    {
        #region Constructor
        public CarLift()
        {
            
        }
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
        #endregion
        #endregion
    }
}
