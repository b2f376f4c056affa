/*
 * Old-oil image that Except fades in before playing the oil sound effect, and that Hide fades out
 * over 0.5 seconds. Its prepare step always reports ready.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using static ZennoVik.Assemblies.Base;
using ZennoVik.Assemblies.Core;
using ZennoVik.Tweens;
using ZennoVik.Utilities;
using ZennoVik.Libraries;
using Image = ZennoVik.Assemblies.Core.Image;

namespace Assemblies.Pavilion03.OptionOil
{
    public class OldOil : Image, IAssemblySprite
    {
        #region Constructor
        public OldOil() {}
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
        public void Except()
        {
            // The sound step comes after FadeInWithWait in the ExceptOldOil sequence, so it plays
            // only once the 0.5-second fade-in has finished.
            this.sequence.Init("ExceptOldOil", false).FadeInWithWait(this, 0.5f, EaseType.easeInOutSine).Add(() =>
            {
                ResourceLoader.instance.PlaySE("Pavilion03/OptionOil/SE_oil");
            }).Run();
        }
        public void Hide()
        {
            this.FadeOut(0.5f, EaseType.easeInOutSine);
        }
        #endregion
        #endregion
    }
}
