/*
 * A doctor image that slides in from the left. Its prepare delegate records the laid-out position
 * and moves the image off screen; Show tweens x back to that position over 0.5 s.
 */
using System.Collections;
using UnityEngine;

namespace Assemblies.Pavilion04.Title {
    public partial class DoctorMan : ZennoVik.Assemblies.Core.Image, ZennoVik.Assemblies.Core.IAssemblySprite {

        #region variables

        Vector2 originalPosition;

        #endregion

        #region methods

        public override void Prepare() {

            base.Prepare();
            onPrepareDelegateList.Add(() => {

                originalPosition = position;
                
                // The off-screen x is minus half the screen width minus half the image width. For
                // example, a screen 1280 wide and an image 400 wide give -840, which leaves the
                // image's right edge at -640.
                position = new Vector2(-(Root.instance.screenDimension.x / 2 + rect.sizeDelta.x / 2), position.y);

                return true;
            });
        }

        public override IEnumerator Perform() {

            yield return StartCoroutine(base.Perform());
        }

        public void Show() {

            MoveToX(originalPosition.x, 0.5f, ZennoVik.Tweens.EaseType.easeOutQuad);
        }

        #endregion
    }
}
