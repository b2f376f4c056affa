/*
 * Car for the workshop move scene. Prepare places it on its lane, on the side that matches the
 * order, and Move drives it off toward the workshop. CarGhost reuses both position lists, so the
 * draggable copy sits exactly on the car.
 */
using System.Collections;
using ZennoVik;
using ZennoVik.Libraries;
using ZennoVik.Tweens;
using static ZennoVik.Utilities.Sequence;
using Models.Pavilion03;
using UnityEngine;
using UnityEngine.EventSystems;

namespace Assemblies.Pavilion03.MoveWorkshop {

  public class Car : ZennoVik.Assemblies.Core.Image, ZennoVik.Assemblies.Core.IAssemblySprite {

    /// <summary>
    /// Indexed by carPositionIndex and used for Wash: lanes 0 to 2 sit at y 200, -140 and -470.
    /// </summary>
    public static Vector2[] LEFT_POSITION_LIST = {
      new Vector2(350f, 200f),
      new Vector2(350f,-140f),
      new Vector2(350f,-470f)
    };
    /// <summary>
    /// The same heights at x 100, used by the oil and tire orders.
    /// </summary>
    public static Vector2[] RIGHT_POSITION_LIST = {
      new Vector2(100f, 200f),
      new Vector2(100f,-140f),
      new Vector2(100f,-470f)
    };
    
    public override void Prepare() {
      base.Prepare();
      this.onPrepareDelegateList.Add(delegate() {
        this.imageName = StringExtension.Sprintf("car_{0:D2}", Models.Pavilion03.Car.instance.index);
        switch (GameData.instance.orderOption) {
        // A negative x scale mirrors the car, so it faces left toward the wash.
        case GameData.OrderOption.Wash   : this.scale    = new Vector3(-1f, 1f, 1f);
                                           this.position = LEFT_POSITION_LIST[GameData.instance.carPositionIndex]; break;
        case GameData.OrderOption.Oil_01 :
        case GameData.OrderOption.Oil_02 :
        case GameData.OrderOption.Oil_03 :
        case GameData.OrderOption.Tire   : this.position = RIGHT_POSITION_LIST[GameData.instance.carPositionIndex]; break;
        // Other options keep the default position and scale.
        default                          : break;
        }
        return true;
      });
    }

    public override IEnumerator Perform() {
      yield return this.StartCoroutine(base.Perform());
    }

    public void Move() {
      switch (GameData.instance.orderOption) {
      // Wash: 1.5 s left by 950, then 1.5 s to y 250. From lane 1 at (350, -140) the car ends at
      // (-600, 250). The two steps take 3 s, which fits within the Container's 4 s wait before it
      // switches scenes.
      case GameData.OrderOption.Wash   : this.sequence.Init("MoveCar")
                                           .MoveByXWithWait(this,-950f, 1.5f, EaseType.linear)
                                           .MoveToYWithWait(this, 250f, 1.5f, EaseType.linear)
                                           .Run();
                                           break;
      case GameData.OrderOption.Oil_01 :
      case GameData.OrderOption.Oil_02 :
      case GameData.OrderOption.Oil_03 :
      // Oil and tire: right by 600, then to y 350. From lane 0 at (100, 200) the car ends at (700,
      // 350).
      case GameData.OrderOption.Tire   : this.sequence.Init("MoveCar")
                                           .MoveByXWithWait(this, 600f, 1.5f, EaseType.linear)
                                           .MoveToYWithWait(this, 350f, 1.5f, EaseType.linear)
                                           .Run();
                                           break;
      default                          : break;
      }
    }

  }

}
