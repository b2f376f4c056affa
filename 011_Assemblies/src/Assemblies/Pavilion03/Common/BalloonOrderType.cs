/*
 * Shows the type slot of an order. It animates through the type images until stopped, or shows the
 * stored type with a check mark when GameData.instance.ordered is set. Stop writes the type under
 * the frozen frame back into GameData.
 */
using System;
using System.Collections;
using ZennoVik;
using ZennoVik.Behaviours;
using ZennoVik.Utilities;
using static ZennoVik.Assemblies.Base;
using ZennoVik.Assemblies.Core;
using ZennoVik.Assemblies.Models;
using ZennoVik.Libraries;
using ZennoVik.Tweens;
using UnityEngine;
using Models.Pavilion03;
using Assemblies.Pavilion03.FillFuel;
using Image = ZennoVik.Assemblies.Core.Image;

namespace Assemblies.Pavilion03.Common {

  public class BalloonOrderType : Image, IAssemblySprite {
    private const string PREFIX_IMAGE_NAME = "order_type_";

    private BalloonSignCheck signCheck;
    private SpriteAnimation spriteAnimation;

    public BalloonOrderType() : base() {}

    public override void Prepare() {
      base.Prepare();

      onPrepareDelegateList.Add(() => {
        return true;
      });
    }

    public override IEnumerator Perform() {
      yield return StartCoroutine(base.Perform());
      if (GameData.instance.ordered) {
        // Enum value 0 maps to order_type_01, so image numbers are one higher than the stored
        // type.
        imageName = PREFIX_IMAGE_NAME + "{0:D2}".Sprintf((int)GameData.instance.orderType + 1);
        signCheck = Instantiate<BalloonSignCheck>();
      } else {
        spriteAnimation = SpriteAnimation.AddComponentTo(this, PREFIX_IMAGE_NAME, 8, true, true);
      }
    }

    public void Stop() {
      ResourceLoader.instance.PlaySE("Pavilion03/Common/SE_order_stop", false);
      spriteAnimation.StopAnimation();
      // Turns the frozen frame name back into the enum: order_type_05 loses "order_type_0" and
      // leaves "5", then 5 - 1 gives type 4. Names must have the form order_type_0N.
      GameData.instance.orderType = (GameData.OrderType)(int.Parse(imageName.Replace("order_type_0", string.Empty)) - 1);
    }

    public void ShowCheck() {
      signCheck.Show();
    }
  }
}
