/*
 * Raw-image background for the tyre option with no behaviour of its own; Perform only runs the
 * base coroutine.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using static ZennoVik.Assemblies.Base;
using ZennoVik.Assemblies.Core;
using ZennoVik.Tweens;

namespace Assemblies.Pavilion03.OptionTyre
{
    public class Background : Image, IAssemblyRawImage
    {
        #region Constructor
        public Background()
        {
            
        }
        #endregion

        #region Implementations

        #region Base
        public override void Prepare()
        {
            base.Prepare();

            // Empty step returning true, so this element adds no condition to preparation.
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
