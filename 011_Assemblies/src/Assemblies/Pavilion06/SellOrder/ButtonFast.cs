/*
 * A tap target that asks its owning conveyor to fast-forward the belt. Conveyor sets parent right
 * after creating it, and the prepare step returns false while parent is null. The tap handler is
 * attached only when GameStart is called, so taps before the game starts do nothing.
 */
using System.Collections;

using UnityEngine;
using UnityEngine.EventSystems;

using static ZennoVik.Assemblies.Base;
using ZennoVik.Assemblies.Core;
using ZennoVik.Behaviours;

namespace Assemblies.Pavilion06.SellOrder {
    /*
     * コンベア スキップボタン
	 */
    public class ButtonFast : Image, IAssemblySprite {
        public Conveyor parent = null;

        public ButtonFast() : base () {
        }

        public override void Prepare () {
            base.Prepare ();
            onPrepareDelegateList.Add(() => {
                if (parent == null)
                    return false;

                return true;
            });
        }

        public override IEnumerator Perform () {
            yield return StartCoroutine(base.Perform());
        }

        public void GameStart() {
            AddEventHandler(EventTriggerType.PointerDown, OnPointerDown);
        }

        /*
         * ポインターを押した時の処理
		 */
        private void OnPointerDown (PointerEventData eventData) {
            // Taps are dropped once the container has marked the game as ended.
            if (Container.instance.isEndGame)
                return;

            parent.FastForward();
        }
    }
}
