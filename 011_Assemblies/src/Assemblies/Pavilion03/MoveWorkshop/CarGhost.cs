/*
 * Draggable copy of the car that the player picks up. It sits where Car sits, turns half visible
 * while held and goes fully transparent on release. Its pointer handlers set the Container's
 * dragged flag and hide or restore the finger hint. The Container switches dragging on and off
 * through Activate and Deactivate.
 */
using System.Collections;
using ZennoVik;
using ZennoVik.Behaviours;
using ZennoVik.Libraries;
using ZennoVik.Tweens;
using static ZennoVik.Utilities.Sequence;
using Models.Pavilion03;
using UnityEngine;
using UnityEngine.EventSystems;

namespace Assemblies.Pavilion03.MoveWorkshop {

  public class CarGhost : ZennoVik.Assemblies.Core.Image, ZennoVik.Assemblies.Core.IAssemblySprite {

    private Draggable draggable;

    public CarGhost() : base() {
    }

    public override void Prepare() {
      base.Prepare();
      // Uses the same image and placement rules as Car.Prepare; change both together, or the copy
      // will no longer cover the car.
      this.onPrepareDelegateList.Add(delegate() {
        this.imageName = StringExtension.Sprintf("car_{0:D2}", Models.Pavilion03.Car.instance.index);
        switch (GameData.instance.orderOption) {
        case GameData.OrderOption.Wash   : this.scale    = new Vector3(-1f, 1f, 1f);
                                           this.position = Car.LEFT_POSITION_LIST[GameData.instance.carPositionIndex]; break;
        case GameData.OrderOption.Oil_01 :
        case GameData.OrderOption.Oil_02 :
        case GameData.OrderOption.Oil_03 :
        case GameData.OrderOption.Tire   : this.position = Car.RIGHT_POSITION_LIST[GameData.instance.carPositionIndex]; break;
        default                          : break;
        }
        return true;
      });
    }

    public override IEnumerator Perform() {
      yield return this.StartCoroutine(base.Perform());
      this.AddEventHandler(EventTriggerType.PointerDown, this.OnPointerDown);
      this.AddEventHandler(EventTriggerType.PointerUp  , this.OnPointerUp);
      this.AddEventHandler(EventTriggerType.EndDrag    , this.OnEndDrag);
    }

    public void Activate() {
      // draggable stays null until this runs.
      this.draggable = Draggable.AddComponentTo(this, Draggable.DragType.Both, true);
      // eventReceivable turns true only after draggable exists, which OnApplicationPause relies
      // on.
      this.eventReceivable = true;
    }

    public void Deactivate() {
      this.eventReceivable = false;
      // Dragging is turned off, but the component stays attached.
      this.draggable.isActive = false;
    }

    private void OnPointerDown(PointerEventData eventData) {
      // Half alpha shows the copy while it is held; releasing sets it back to 0, so only the real
      // car shows.
      this.alpha = 0.5f;
      Container.instance.dragged = true;
      Container.instance.HideFingerSign();
    }

    private void OnPointerUp(PointerEventData eventData) {
      // Pointer-up and end-drag both reset alpha, the flag and the hint, so whichever arrives ends
      // the hold; ShowFingerSign itself does nothing once MoveCar is running.
      this.alpha = 0f;
      Container.instance.dragged = false;
      Container.instance.ShowFingerSign();
    }

    private void OnEndDrag(PointerEventData eventData) {
      this.alpha = 0f;
      Container.instance.dragged = false;
      Container.instance.ShowFingerSign();
    }

    public void OnApplicationPause(bool pauseStatus) {
      // Unity calls this on both pause and resume. While dragging is enabled, the drag is
      // cancelled and reset as though it ended, so dragged is not left true. The check also
      // ensures draggable is not null here.
      if (this.eventReceivable) {
        this.draggable.CancelDrag();
        this.OnEndDrag(null);
      }
    }

  }

}
