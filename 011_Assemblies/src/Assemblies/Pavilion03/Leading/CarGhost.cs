/*
 * A draggable see-through copy of the car. While the player holds or drags it, it tells the
 * Leading container whether a drag is in progress and whether to show the finger hint.
 */
using System.Collections;
using ZennoVik;
using ZennoVik.Behaviours;
using static ZennoVik.Assemblies.Base;
using ZennoVik.Assemblies.Core;
using ZennoVik.Libraries;
using ZennoVik.Tweens;
using static ZennoVik.Utilities.Sequence;
using UnityEngine;
using UnityEngine.EventSystems;
using Models.Pavilion03;
using Assemblies.Pavilion03.Common;

namespace Assemblies.Pavilion03.Leading {
  public class CarGhost : Image, IAssemblySprite {
    private Draggable draggable;

    public CarGhost() : base() {}

    public override void Prepare() {
      base.Prepare();

      onPrepareDelegateList.Add(() => {
        imageName = "car_{0:D2}".Sprintf(Models.Pavilion03.Car.instance.index);
        return true;
      });
    }

    public override IEnumerator Perform() {
      yield return StartCoroutine(base.Perform());

      AddEventHandler(EventTriggerType.PointerDown, OnPointerDown);
      AddEventHandler(EventTriggerType.PointerUp, OnPointerUp);
      AddEventHandler(EventTriggerType.EndDrag, OnEndDrag);
    }

    public void Activate() {
      // Each call adds a new Draggable component, and Deactivate uses the last one added, so
      // Deactivate needs Activate to have run first.
      draggable = Draggable.AddComponentTo(this, Draggable.DragType.Both, true);
      alpha = 0.5f;
      eventReceivable = true;
    }

    public void Deactivate() {
      eventReceivable = false;
      alpha = 0f;
      draggable.isActive = false;
    }

    private void OnPointerDown(PointerEventData eventData) {
      Container.instance.dragged = true;
      Container.instance.HideFingerSign();
    }

    private void OnPointerUp(PointerEventData eventData) {
      Container.instance.dragged = false;
      Container.instance.ShowFingerSign();
    }

    private void OnEndDrag(PointerEventData eventData) {
      Container.instance.dragged = false;
      Container.instance.ShowFingerSign();
    }

    /// <summary>
    /// Unity calls this on pause; an active drag is cancelled and the end-drag path resets the
    /// dragged flag and the finger hint.
    /// </summary>
    public void OnApplicationPause(bool pauseStatus) {
      if (eventReceivable) {
        draggable.CancelDrag();
        OnEndDrag(null);
      }
    }
  }
}
