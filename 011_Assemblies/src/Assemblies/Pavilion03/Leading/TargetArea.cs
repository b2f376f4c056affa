/*
 * Drop zone on the car's lane that starts the car's drive when a drag reaches it.
 */
using System.Collections;
using ZennoVik.Libraries;
using ZennoVik.Tweens;
using static ZennoVik.Utilities.Sequence;
using Models.Pavilion03;
using UnityEngine;
using UnityEngine.EventSystems;

namespace Assemblies.Pavilion03.Leading {

  public class TargetArea : ZennoVik.Assemblies.Core.Rect {

    public override void Prepare() {
      base.Prepare();
      this.onPrepareDelegateList.Add(delegate() {
        // y steps 450 per lane: 450, 0 and -450.
        this.position = new Vector2(this.position.x, 450f - 450f*GameData.instance.carPositionIndex);
        return true;
      });
    }

    public override IEnumerator Perform() {
      yield return this.StartCoroutine(base.Perform());
      this.AddEventHandler(EventTriggerType.PointerEnter, this.OnPointerEnter);
    }

    private void OnPointerEnter(PointerEventData eventData) {
      // A pointer entering while no drag is in progress is ignored.
      if (!Container.instance.dragged) {
        return;
      }

      Container.instance.MoveCar();
    }

  }

}
