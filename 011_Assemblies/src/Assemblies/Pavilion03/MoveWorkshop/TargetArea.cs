/*
 * Positions a rectangular pointer zone according to the ordered option. Once performed, it
 * forwards a pointer entering the zone during a drag to the container as a request to move the
 * car.
 */
using System.Collections;

using ZennoVik.Assemblies.Core;
using UnityEngine;
using Rect = ZennoVik.Assemblies.Core.Rect;

namespace Assemblies.Pavilion03.MoveWorkshop
{
    public class TargetArea : Rect
    {
        public TargetArea()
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
                    {
                        // Only the wash case resets the scale; the oil and tire cases keep
                        // whatever scale the rect already had.
                        scale = Vector3.one;
                        position = new Vector3(-670f, 320f, 0f);
                    }
                    break;
                case Models.Pavilion03.GameData.OrderOption.Oil_01:
                case Models.Pavilion03.GameData.OrderOption.Oil_02:
                case Models.Pavilion03.GameData.OrderOption.Oil_03:
                case Models.Pavilion03.GameData.OrderOption.Tire:
                    {
                        position = new Vector3(660f, 450f, 0f);
                    }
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
            // The handler is added only after base.Perform has finished, so pointer entry is not
            // handled before that point.
            yield return StartCoroutine(base.Perform());

            // イベント
            AddEventHandler(UnityEngine.EventSystems.EventTriggerType.PointerEnter, OnPointerEnter);
        }
        
        //---
        
        // ポインタ進入
        void OnPointerEnter(UnityEngine.EventSystems.PointerEventData eventData)
        {
            // A pointer that enters while nothing is being dragged, such as a plain hover, does
            // nothing.
            if (!Container.instance.dragged) {
                return;
            }
            Container.instance.MoveCar();
        }
    }
}
