/*
 * Shows the quantity slot of an order. It either spins through the quantity images or, once an
 * order exists, shows the stored quantity with a check mark. Stop freezes the animation and reads
 * the chosen quantity back from whichever image is showing.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using ZennoVik;
using ZennoVik.Behaviours;
using static ZennoVik.Assemblies.Base;
using ZennoVik.Assemblies.Core;
using ZennoVik.Assemblies.Models;
using ZennoVik.Libraries;
using ZennoVik.Tweens;
using UnityEngine;
using Models.Pavilion03;
using Assemblies.Pavilion03.FillFuel;

namespace Assemblies.Pavilion03.Common {

  public class BalloonOrderQuantity : Image, IAssemblySprite {
    private const string PREFIX_IMAGE_NAME = "order_quantity_";

    private BalloonSignCheck signCheck;
    private SpriteAnimation spriteAnimation;

    public BalloonOrderQuantity() : base() {}

    public override void Prepare() {
      base.Prepare();

      onPrepareDelegateList.Add(() => {
        return true;
      });
    }

    public override IEnumerator Perform() {
      yield return StartCoroutine(base.Perform());
      if (GameData.instance.ordered) {
        // A stored quantity of 2 gives order_quantity_03.
        imageName = PREFIX_IMAGE_NAME + "{0:D2}".Sprintf((int)GameData.instance.orderQuantity + 1);
        signCheck = Instantiate<BalloonSignCheck>();
      } else {
        spriteAnimation = SpriteAnimation.AddComponentTo(this, PREFIX_IMAGE_NAME, 8, true, true);
      }
    }

    public void Stop() {
      ResourceLoader.instance.PlaySE("Pavilion03/Common/SE_order_stop", false);
      spriteAnimation.StopAnimation();
      // The value is read from the frame name: order_quantity_03 becomes "3" after the replace,
      // and 3 - 1 gives enum value 2. The name must have the form order_quantity_0N for this to
      // parse.
      GameData.instance.orderQuantity = (GameData.OrderQuantity)(int.Parse(imageName.Replace("order_quantity_0", string.Empty)) - 1);
    }

    public void ShowCheck() {
      signCheck.Show();
    }
  }
}
