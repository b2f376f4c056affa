/*
 * A title-screen image with no input handling: Prepare adds a delegate that always returns true,
 * and Perform only runs the base coroutine.
 */
using System.Collections;

namespace Assemblies.Pavilion04.Title {
    public partial class ButtonSignBoard : ZennoVik.Assemblies.Core.Image, ZennoVik.Assemblies.Core.IAssemblySprite {

        #region delegates

        /// <summary>
        /// Unconditionally true, so this image adds no readiness condition.
        /// </summary>
        private static ZennoVik.Assemblies.Base.OnPrepareDelegate didPrepareViewDelegate = () => {

            return true;
        };

        #endregion

        #region methods

        public override void Prepare() {

            base.Prepare();
            onPrepareDelegateList.Add(didPrepareViewDelegate);
        }

        public override IEnumerator Perform() {

            yield return StartCoroutine(base.Perform());
        }

        #endregion
    }
}
