/*
 * The main logo, which drops in from above. Its prepare delegate records the laid-out position and
 * lifts the logo off screen; Show brings y back over 1 s with a bounce.
 */
using System.Collections;
using UnityEngine;

namespace Assemblies.Pavilion04.Title {
    public partial class LogoMain : ZennoVik.Assemblies.Core.Image, ZennoVik.Assemblies.Core.IAssemblySprite {

        #region variables

        Vector2 originalPosition;

        #endregion

        #region methods

        public override void Prepare() {

            base.Prepare();
            onPrepareDelegateList.Add(() => {

                originalPosition = position;
                
                // The off-screen y is half the screen height plus half the logo height. For
                // example, a screen 720 high and a logo 200 high give 460, which puts the logo's
                // lower edge at 360.
                position = new Vector2(position.x, Root.instance.screenDimension.y / 2 + rect.sizeDelta.y / 2);

                return true;
            });
        }

        public override IEnumerator Perform() {

            yield return StartCoroutine(base.Perform());
        }

        public void Show() {

            MoveToY(originalPosition.y, 1.0f, ZennoVik.Tweens.EaseType.easeOutBounce);
        }

        #endregion
    }
}
