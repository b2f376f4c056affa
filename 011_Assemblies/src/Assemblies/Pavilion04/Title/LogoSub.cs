/*
 * The sub logo, which rises in from below. Its prepare delegate records the laid-out position and
 * moves the logo under the screen; Show overshoots upward and then bounces back into place.
 */
using System.Collections;
using UnityEngine;

namespace Assemblies.Pavilion04.Title {
    public partial class LogoSub : ZennoVik.Assemblies.Core.Image, ZennoVik.Assemblies.Core.IAssemblySprite {

        #region variables

        Vector2 originalPosition;

        #endregion

        #region methods

        public override void Prepare() {

            base.Prepare();
            onPrepareDelegateList.Add(() => {

                originalPosition = position;
                
                // The off-screen y is minus half the screen height minus half the logo height. For
                // example, 720 and 200 give -460.
                position = new Vector2(position.x, -(Root.instance.screenDimension.y / 2 + rect.sizeDelta.y / 2));

                return true;
            });
        }

        public override IEnumerator Perform() {

            yield return StartCoroutine(base.Perform());
        }

        public void Show() {

            // Rises to 150 above the resting y over 0.5 s, then drops back to the resting y over
            // 0.5 s with a bounce.
            sequence.Init("ShowSubLogo")
                .MoveToYWithWait(this, originalPosition.y + 150, 0.5f, ZennoVik.Tweens.EaseType.easeOutSine)
                .MoveToYWithWait(this, originalPosition.y, 0.5f, ZennoVik.Tweens.EaseType.easeOutBounce)
                .Run();
        }

        #endregion
    }
}
