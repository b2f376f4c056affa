/*
 * Back button for the car's inner panel. A press plays the back sound and asks Root to confirm
 * returning to the title, and Container.DoBack runs on confirmation.
 */
namespace Assemblies.Pavilion05.Map {
  public class ButtonBack : ZennoVik.Assemblies.Core.Image, ZennoVik.Assemblies.Core.IAssemblySprite {
    public CarInnerPanel parent;
    public override void Prepare() {
      base.Prepare();
      this.onPrepareDelegateList.Add(delegate() {
        // Readiness stays false until the owning CarInnerPanel is assigned.
        if (this.parent == null) {
          return false;
        }
        return true;
      });
    }
    public override System.Collections.IEnumerator Perform() {
      yield return base.Perform();
      this.AddEventHandler(UnityEngine.EventSystems.EventTriggerType.PointerDown, this.OnPointerDown);
    }
    private void OnPointerDown(UnityEngine.EventSystems.PointerEventData eventData) {
      if (Container.instance.nowToggle || Container.instance.nowAnimating) {
        return;
      }
      // Presses are refused for 0.5 after each accepted one, and the Delay sequence turns
      // reception back on.
      this.eventReceivable = false;
      ZennoVik.Libraries.ResourceLoader.instance.PlaySE("Pavilion05/Common/SE_button_back");
      Root.instance.ConfirmBackToTitle<Container>(this.parent, () => {
        Container.instance.DoBack();
        return true;
      });
      this.sequence.InitOrLoad("Delay").Wait(0.5f).Add(() => {
        this.eventReceivable = true;
      })
      .Run();
    }
  }
}
