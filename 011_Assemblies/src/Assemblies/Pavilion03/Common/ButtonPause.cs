/*
 * A pause button that behaves like pressing Escape. Each press raises an Escape key-up event, so
 * whatever handler the active container registered for Escape runs.
 */
using System.Collections;
using ZennoVik.ObservableExtensions;
using ZennoVik.Behaviours;
using ZennoVik.Libraries;
using static ZennoVik.Assemblies.Base;
using ZennoVik.Assemblies.Core;
using UnityEngine;
using UnityEngine.EventSystems;
using Models.Pavilion03;

namespace Assemblies.Pavilion03.Common {
  public class ButtonPause : Image, IAssemblySprite {

    public ButtonPause() : base() {}

    public override void Prepare() {
      base.Prepare();

      onPrepareDelegateList.Add(() => {
        return true;
      });
    }

    public override IEnumerator Perform() {
      yield return StartCoroutine(base.Perform());

      AddEventHandler(EventTriggerType.PointerDown, OnPointerDown);
    }

    private void OnPointerDown(PointerEventData eventData) {
      // Input is blocked for 0.5 seconds after a press so that quick repeat taps send only one
      // Escape.
      eventReceivable = false;
      sequence.InitOrLoad("Delay", loop: false).Wait(0.5f).Add(() => {
        eventReceivable = true;
      }).Run();
      ResourceLoader.instance.PlaySE("Pavilion03/Common/SE_button", true);
      Root.instance.keyEventManager.DispatchKeyUpEvent(KeyCode.Escape);
    }
  }
}
