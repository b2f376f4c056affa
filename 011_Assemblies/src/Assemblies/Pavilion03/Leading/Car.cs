/*
 * Drives the visible car on the Leading screen. Prepare parks it just past the left edge of the
 * screen, and Show slides it back to its laid-out x. Move drives it to a row picked by
 * GameData.instance.carPositionIndex.
 */
using System.Collections;
using ZennoVik;
using static ZennoVik.Assemblies.Base;
using ZennoVik.Assemblies.Core;
using ZennoVik.Libraries;
using ZennoVik.Tweens;
using static ZennoVik.Utilities.Sequence;
using UnityEngine;
using Models.Pavilion03;

namespace Assemblies.Pavilion03.Leading {

  public class Car : Image, IAssemblySprite {

    private Vector2 targetPosition;

    public Car() : base() {}

    public override void Prepare() {
      base.Prepare();

      onPrepareDelegateList.Add(() => {
        imageName = "car_{0:D2}".Sprintf(Models.Pavilion03.Car.instance.index);
        targetPosition = position;
        // Places the car's centre half a screen plus half its own width to the left. On a
        // 1920-wide screen with a 400-wide car, that is x = -1160, fully out of view.
        position = new Vector2(-(Root.instance.screenDimension.x / 2f + rect.sizeDelta.x / 2f), position.y);
        return true;
      });
    }

    public override IEnumerator Perform() {
      yield return StartCoroutine(base.Perform());
    }

    public void Show() {
      MoveToX(targetPosition.x, 2f, EaseType.easeOutQuad);
    }

    public void Move() {
      // Each step takes 1.5 s: first to (-250, 400 - 400 × index), so index 1 gives y = 0 and
      // index 2 gives y = -400, then along that row to x = 300.
      sequence.Init("MoveCar", loop: false)
        .MoveToWithWait(this, new Vector3(-250f, 400f - 400f * GameData.instance.carPositionIndex, 0f), 1.5f, EaseType.linear)
        .MoveToXWithWait(this, 300f, 1.5f, EaseType.linear)
        .Run();
    }

    public void Stop() {
      ResourceLoader.instance.PlaySE("Pavilion03/Leading/SE_car_stop", true);
    }
  }
}
