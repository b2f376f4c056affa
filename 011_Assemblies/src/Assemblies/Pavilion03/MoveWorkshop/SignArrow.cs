/*
 * Chooses a left or right arrow sprite and its position from the ordered option and the car's
 * position index in the game data, then fades the arrow in or out on request. A wash order points
 * left; the three oil options and the tire option point right.
 */
using System.Collections;

using ZennoVik;
using ZennoVik.Assemblies.Core;
using UnityEngine;

namespace Assemblies.Pavilion03.MoveWorkshop
{
    public class SignArrow : Image, IAssemblySprite
    {
        /// <summary>
        /// There is one entry per car position index, 0 to 2, paired with arrow images numbered 01
        /// to 03.
        /// </summary>
        static readonly Vector2[] LEFT_POSITION_LIST = new Vector2[] {
            new Vector2(-420, 130),
            new Vector2(-420, -40),
            new Vector2(-420, -205)
        };

        static readonly Vector2[] RIGHT_POSITION_LIST = new Vector2[] {
            new Vector2(610, 180),
            new Vector2(610, 10),
            new Vector2(610, -150)
        };
        
        public SignArrow()
        {
        }
        
        /// <summary>
        /// アセンブリ処理の事前登録
        /// </summary>
        public override void Prepare()
        {
            base.Prepare();

            onPrepareDelegateList.Add(() =>
            {
                switch (Models.Pavilion03.GameData.instance.orderOption) {
                case Models.Pavilion03.GameData.OrderOption.Wash:
                    // The image suffix is the index plus one as two digits, so carPositionIndex 0
                    // gives "sign_arrow_left_01" at (-420, 130).
                    imageName = "sign_arrow_left_{0:D2}".Sprintf(Models.Pavilion03.GameData.instance.carPositionIndex + 1);
                    position = LEFT_POSITION_LIST [Models.Pavilion03.GameData.instance.carPositionIndex];
                    break;
                case Models.Pavilion03.GameData.OrderOption.Oil_01:
                case Models.Pavilion03.GameData.OrderOption.Oil_02:
                case Models.Pavilion03.GameData.OrderOption.Oil_03:
                // An option not listed in this switch leaves the image name and position as they
                // were.
                case Models.Pavilion03.GameData.OrderOption.Tire:
                    imageName = "sign_arrow_right_{0:D2}".Sprintf(Models.Pavilion03.GameData.instance.carPositionIndex + 1);
                    position = RIGHT_POSITION_LIST [Models.Pavilion03.GameData.instance.carPositionIndex];
                    break;
                }

                return true;
            });
        }

        /// <summary>
        /// アセンブリのスタート
        /// </summary>
        public override IEnumerator Perform()
        {
            yield return StartCoroutine(base.Perform());
        }

        //--------------------

        public void Show()
        {
            // Show and Hide both fade over 0.5 s.
            FadeIn(0.5f);
        }

        public void Hide()
        {
            FadeOut(0.5f);
        }
    }
}
