/*
 * Frames the three order slots (type, quantity, option) and decides which slot gets its check mark
 * next. Prepare picks the frame image from GameData.instance.ordered. Perform creates the three
 * slot children. Stop ends their animations one at a time in a timed sequence. ShowCheckSign moves
 * through the slots, one per call.
 */
using System.Collections;
using static ZennoVik.Assemblies.Base;
using ZennoVik.Assemblies.Core;
using ZennoVik.Assemblies.Models;
using ZennoVik.Behaviours;
using ZennoVik.Libraries;
using ZennoVik.Tweens;
using static ZennoVik.Utilities.Sequence;
using UnityEngine;
using Models.Pavilion03;

namespace Assemblies.Pavilion03.Common {

  public class BalloonFrame : Image, IAssemblySprite {
    private enum CheckSign {
      Unknown = -1,
      Type = 0,
      Quantity,
      Option
    };

    /// <summary>
    /// Starts at the field default 0, which is CheckSign.Type, not Unknown.
    /// </summary>
    private CheckSign checkSign;
    private BalloonOrderType orderType;
    private BalloonOrderQuantity orderQuantity;
    private BalloonOrderOption orderOption;

    public BalloonFrame() : base() {}

    public override void Prepare() {
      base.Prepare();

      onPrepareDelegateList.Add(() => {
        if (GameData.instance.ordered) {
          imageName = "frame";
        } else {
          imageName = "balloon_frame";
        }
        return true;
      });
    }

    public override IEnumerator Perform() {
      yield return StartCoroutine(base.Perform());
      orderType = Instantiate<BalloonOrderType>();
      orderQuantity = Instantiate<BalloonOrderQuantity>();
      orderOption = Instantiate<BalloonOrderOption>();
    }

    public void Stop() {
      // Stops type, then quantity, then option, with a random 1.5 to 2 second wait between each,
      // so the option slot, which sets the ordered flag, always stops last.
      sequence.Init("StopOrders", loop: false).Add(() =>
        orderType.Stop()
      ).Wait(Random.Range(1.5f, 2f)).Add(() =>
        orderQuantity.Stop()
      ).Wait(Random.Range(1.5f, 2f)).Add(() =>
        orderOption.Stop()
      ).Run();
    }

    public void ShowCheckSign() {
      switch (checkSign) {
      case CheckSign.Type:
        orderType.ShowCheck();
        break;
      case CheckSign.Quantity:
        orderQuantity.ShowCheck();
        break;
      case CheckSign.Option:
        orderOption.ShowCheck();
        break;
      default:
        break;
      }
      // Calls go Type, Quantity, Option; from the fourth call on the value is past Option, so the
      // default branch does nothing while the counter keeps rising.
      checkSign++;
    }
  }
}
