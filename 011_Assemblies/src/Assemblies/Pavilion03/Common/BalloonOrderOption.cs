/*
 * Shows the option slot of an order, either as an animation that is still spinning or as a fixed
 * result with a check mark. Which state it takes is chosen in Perform from
 * GameData.instance.ordered. Stop stores the chosen option and marks the whole order as placed.
 */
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

namespace Assemblies.Pavilion03.Common {
  public class BalloonOrderOption : Image, IAssemblySprite {
    private const string PREFIX_IMAGE_NAME = "order_option_";

    private BalloonSignCheck signCheck;
    private SpriteAnimation spriteAnimation;

    public BalloonOrderOption() : base() {}

    public override void Prepare() {
      base.Prepare();

      onPrepareDelegateList.Add(() => {
        return true;
      });
    }

    public override IEnumerator Perform() {
      yield return StartCoroutine(base.Perform());
      if (GameData.instance.ordered) {
        // The zero-based enum value is shown as a one-based, two-digit image name, so option 0
        // becomes order_option_01.
        imageName = PREFIX_IMAGE_NAME + "{0:D2}".Sprintf((int)GameData.instance.orderOption + 1);
        signCheck = Instantiate<BalloonSignCheck>();
      } else {
        // Only this branch creates spriteAnimation, and only the ordered branch creates signCheck,
        // so Stop needs the unordered state and ShowCheck needs the ordered state.
        spriteAnimation = SpriteAnimation.AddComponentTo(this, PREFIX_IMAGE_NAME, 8, true, true);
      }
    }

    public void Stop() {
      ResourceLoader.instance.PlaySE("Pavilion03/Common/SE_order_stop", true);
      GameData.instance.SelectOrderOption();
      spriteAnimation.StopAnimation();
      // The image is set from the value that SelectOrderOption just stored in GameData, not from
      // the animation frame that was showing.
      imageName = "order_option_{0:D2}".Sprintf((int)GameData.instance.orderOption + 1);
      GameData.instance.ordered = true;
    }

    public void ShowCheck() {
      signCheck.Show();
    }
  }
}
