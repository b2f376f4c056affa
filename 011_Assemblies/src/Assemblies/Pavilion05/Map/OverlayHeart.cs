/*
 * One heart in the stamina bar. Prepare shows it full or empty by comparing its index with the
 * saved stamina, and places it according to its index. UseStamina and RefreshStamina flip it later
 * with a short pump.
 */
using static ZennoVik.Assemblies.Base;
using ZennoVik.Assemblies.Core;
using UnityEngine;

namespace Assemblies.Pavilion05.Map
{
    public class OverlayHeart : Image, IAssemblySprite
    {

        public int index = -1;

        private bool _hasStamina = false;
        public bool hasStamina { get {
                return _hasStamina;
            }
        }

        public OverlayHeart()
        {
           
        }

        public override void Prepare()
        {
            base.Prepare();

            onPrepareDelegateList.Add(delegate()
            {
                if (index == -1) {
                    return false;
                }

                // Hearts below the stored stamina are full, so stamina 3 fills indexes 0 to 2 and
                // leaves 3 and 4 empty. hasStamina starts false and is set true only here and in
                // RefreshStamina.
                if (index < DAO.Prefs.GameDataPavilion05.GetStamina()) {
                    imageName = ("stamina_1");

                    _hasStamina = true;
                } else {
                    imageName = ("stamina_0");
                }

                // Adjust the position.
                position += new Vector2(index * 164.0f, 0);

                return true;
            });
        }

        public override System.Collections.IEnumerator Perform()
        {
            yield return StartCoroutine(base.Perform());
        }

        public void UseStamina() {
            // Only the display and the flag change here; the saved stamina value is not updated.
            _hasStamina = false;

            Pump(0.1f, ZennoVik.Tweens.EaseType.easeInSine, 0.1f, ZennoVik.Tweens.EaseType.easeOutSine, false, 0, 1);

            imageName = ("stamina_0");
        }

        public void RefreshStamina() {
            _hasStamina = true;

            Pump(0.1f, ZennoVik.Tweens.EaseType.easeInSine, 0.1f, ZennoVik.Tweens.EaseType.easeOutSine, false, 0, 1);

            imageName = ("stamina_1");
        }
    }
}
