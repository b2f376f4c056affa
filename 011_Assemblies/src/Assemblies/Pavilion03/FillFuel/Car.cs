/*
 * Draws the selected car on the fuel-filling screen as a raw image. It shifts the car downward by
 * model before it is shown.
 */
using System.Collections;
using ZennoVik;
using static ZennoVik.Assemblies.Base;
using ZennoVik.Assemblies.Core;
using UnityEngine;
using Models.Pavilion03;

namespace Assemblies.Pavilion03.FillFuel {
  public class Car : Image, IAssemblyRawImage {

    public Car() : base() {}

    public override void Prepare() {
      base.Prepare();

      onPrepareDelegateList.Add(() => {
        // Car index 3 gives Pavilion03/FillFuel/car_03, the same path that
        // Container.PrepareResources queues.
        imageName = "Pavilion03/FillFuel/car_{0:D2}".Sprintf(Models.Pavilion03.Car.instance.index);
        // Mini cars drop 100 units and Sports cars drop 200 from their laid-out y position; other
        // models keep theirs.
        switch (Models.Pavilion03.Car.instance.model) {
        case Models.Pavilion03.Car.Model.Mini:
          position = new Vector2(position.x, position.y - 100f);
          break;
        case Models.Pavilion03.Car.Model.Sports:
          position = new Vector2(position.x, position.y - 200f);
          break;
        default:
          break;
        }
        return true;
      });
    }

    public override IEnumerator Perform() {
      yield return StartCoroutine(base.Perform());
    }
  }
}
