/*
 * A receipt sprite that, while preparing, takes its sheet from the order quantity and its frame
 * from the order option, and starts placed at its own height above the origin. Show then slides it
 * to y = -100 over one second with a sine ease.
 */
using UnityEngine;
using ZennoVik.Assemblies.Core;
using ZennoVik.Tweens;
using ZennoVik.Utilities;
using Models.Pavilion03;
using Image = ZennoVik.Assemblies.Core.Image;
using ZennoVik;

namespace Assemblies.Pavilion03.Payment
{
    public class Receipt : Image, IAssemblySprite
    {
        public Receipt() : base()
        {
        }

        public override void Prepare()
        {
            base.Prepare();
            onPrepareDelegateList.Add(() =>
            {
                // Same numbering rule as the sheet the payment Container queues, so the sheet
                // loaded there is the one used here.
                spriteSheetName = $"Pavilion03/Payment/Receipt_{"{0:D2}".Sprintf((int)GameData.instance.orderQuantity + 1)}";
                // All three oil options share receipt_01; an option not listed leaves imageName as
                // it was.
                switch (GameData.instance.orderOption)
                {
                    case GameData.OrderOption.Oil_01:
                    case GameData.OrderOption.Oil_02:
                    case GameData.OrderOption.Oil_03:
                        imageName = "receipt_01";
                        break;

                    case GameData.OrderOption.Tire:
                        imageName = "receipt_04";
                        break;

                    case GameData.OrderOption.Wash:
                        imageName = "receipt_05";
                        break;
                }
                // Starts at a y equal to its own height; a receipt 300 units tall starts at y 300
                // and Show moves it down to -100.
                position = new Vector2(0.0f, rect.sizeDelta.y);
                return true;
            });
        }

        public override System.Collections.IEnumerator Perform()
        {
            yield return StartCoroutine(base.Perform());
        }

        public void Show()
        {
            MoveToY(-100.0f, 1.0f, EaseType.easeInOutSine, LoopType.none);
        }
    }
}
