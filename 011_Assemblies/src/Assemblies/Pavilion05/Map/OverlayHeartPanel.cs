/*
 * Stamina bar made of five OverlayHearts built in Perform. Its methods change the hearts' display
 * and leave the saved stamina untouched.
 */
using System.Collections.Generic;
using static ZennoVik.Assemblies.Base;
using ZennoVik.Assemblies.Core;

namespace Assemblies.Pavilion05.Map
{
    public class OverlayHeartPanel : Rect
    {

        private List<OverlayHeart> heartList = new List<OverlayHeart>();

        public OverlayHeartPanel()
        {
           
        }

        public override void Prepare()
        {
            base.Prepare();

            onPrepareDelegateList.Add(delegate()
            {
                return true;
            });
        }

        public override System.Collections.IEnumerator Perform()
        {
            yield return StartCoroutine(base.Perform());

            for (var index = 0; index < 5; ++index)
            {
                var heart = Instantiate<OverlayHeart>();

                heart.index = index;

                heartList.Add(heart);
            }
        }

        public void UseStamina() {
            bool isFirst = false;

            // Check first stamina.
            for (var index = 0; index < heartList.Count; ++index) {
                if (!heartList[index].hasStamina)
                {
                    heartList[index - 1].UseStamina();
                    isFirst = true;
                    break;
                }
            }

            if (!isFirst) {
                heartList[heartList.Count - 1].UseStamina();
            }
        }

        public void RefreshStamina()
        {
            // Refills every heart, including ones that are already full, and each heart plays its
            // own pump.
            foreach (var heart in heartList) {
                heart.RefreshStamina();
            }
        }
    }
}
