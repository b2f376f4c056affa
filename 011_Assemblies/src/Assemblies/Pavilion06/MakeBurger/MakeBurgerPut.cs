/*
 * Stacked ingredient image on the burger. Prepare needs itemNo and stackingPoint, decodes a bun
 * from itemNo ≥ 1000, raises the piece by its stack height and picks the image for the selected
 * burger; in Special it also adds a random sideways offset. Perform drops the piece in from above
 * when doMove is set, and MoveToCenter later slides it to its x offset.
 */
using UnityEngine;
using System.Collections;
using ZennoVik;
using ZennoVik.Assemblies.Core;
using ZennoVik.Libraries;
using ZennoVik.Tweens;

namespace Assemblies.Pavilion06.MakeBurger
{
    public class MakeBurgerPut : Image, ZennoVik.Assemblies.Core.IAssemblySprite
    {

        /// <summary>
        /// Must be set before Perform to get the drop-in; otherwise the piece appears in place.
        /// </summary>
        public bool doMove;

        private Type type = Type.Elem;

        private enum Type
        {
            Bun,
            Elem,
        }
        // 正解の item_no
        public int itemNo = -1;
        // 下から何番目の積み重ねか
        public float stackingPoint = -1;

        private float xAdjust;

        public MakeBurgerPut()
        {
        }

        public override void Prepare()
        {
            base.Prepare();

            onPrepareDelegateList.Add(() => {

                if (stackingPoint == -1 || itemNo == -1)
                {
                    return false;
                }

                if(itemNo >= 1000)
                {
                    type = Type.Bun;
                    itemNo %= 1000;
                }

                // Adds to the existing position: stackingPoint 0 raises it by 50, and
                // stackingPoint 2 by 150.
                position += new Vector2(0, 50 + (stackingPoint * 50));

                if(Models.Pavilion06.MakeBurger.instance.selected != Models.Pavilion06.MakeBurger.Burger.Special)
                {
                    spriteSheetName = "Pavilion06/MakeBurger/Evdevia";
                    imageName = "img_c_{0}{1:D2}".Sprintf(type.ToString().ToLower(), itemNo);
                }
                else
                {
                    // A random x in [-25, 25] is kept in xAdjust so MoveToCenter can reuse it.
                    xAdjust = Random.Range(-25f, 25f);
                    position += new Vector2(xAdjust, -100);
                    spriteSheetName = "Pavilion06/MakeBurger/Special";
                    imageName = "img_sp_{0}{1:D2}".Sprintf(type.ToString().ToLower(), itemNo);
                }

                return true;
            });
        }

        public override IEnumerator Perform()
        {
            yield return StartCoroutine(base.Perform());

            if(doMove)
            {
                // The piece starts 500 higher and falls 500 over 0.5 s back to its prepared spot.
                position += new Vector2(0, 500);
                alpha = 1f;
                MoveByY(-500, 0.5f, EaseType.easeOutSine);
            }
        }

        public void MoveToCenter()
        {
            // The target x is xAdjust, which is 0 outside Special.
            MoveToX(xAdjust, 0.5f, EaseType.easeOutSine);
        }
    }
}
