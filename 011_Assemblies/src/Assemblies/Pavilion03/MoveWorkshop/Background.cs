/*
 * Background image for the workshop move scene. It also tells the Container where the chosen
 * workshop lies, so the finger hint can point there.
 */
using System.Collections;
using ZennoVik.Libraries;
using ZennoVik.Tweens;
using static ZennoVik.Utilities.Sequence;
using Models.Pavilion03;
using UnityEngine;

namespace Assemblies.Pavilion03.MoveWorkshop {

  public class Background : ZennoVik.Assemblies.Core.Image, ZennoVik.Assemblies.Core.IAssemblyRawImage {

    public Background() : base() {
    }

    public override void Prepare() {
      base.Prepare();
      this.onPrepareDelegateList.Add(delegate() {
        return true;
      });
    }

    public override IEnumerator Perform() {
      yield return this.StartCoroutine(base.Perform());
    }

    public Vector3 GetWorkshopPosition() {
      // Wash points left to (-650, 200), and the oil options and Tire share the right-hand point
      // (690, 300). Any other option gives the origin, so the finger would slide toward (0, 0).
      switch (GameData.instance.orderOption) {
      case GameData.OrderOption.Wash   : return new Vector3(-650f,  200f, 0f);
      case GameData.OrderOption.Oil_01 :
      case GameData.OrderOption.Oil_02 :
      case GameData.OrderOption.Oil_03 :
      case GameData.OrderOption.Tire   : return new Vector3( 690f,  300f, 0f);
      default                          : return Vector3.zero;
      }
    }

  }

}
