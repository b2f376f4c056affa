/*
 * A check mark that a balloon order slot creates when the order is already placed. Show plays the
 * check sound and fades the mark in over half a second.
 */
using System.Collections;
using ZennoVik.Behaviours;
using ZennoVik.Utilities;
using ZennoVik.Tweens;
using static ZennoVik.Assemblies.Base;
using ZennoVik.Assemblies.Core;
using ZennoVik.Assemblies.Models;
using ZennoVik.Libraries;
using UnityEngine;
using Models.Pavilion03;
using Image = ZennoVik.Assemblies.Core.Image;

namespace Assemblies.Pavilion03.Common {

  public class BalloonSignCheck : Image, IAssemblySprite {

    public BalloonSignCheck() : base() {}

    public override void Prepare() {
      base.Prepare();

      onPrepareDelegateList.Add(() => {
        return true;
      });
    }

    public override IEnumerator Perform() {
      yield return StartCoroutine(base.Perform());
    }

    public void Show() {
      ResourceLoader.instance.PlaySE("Pavilion03/Common/SE_check_order", false);
      FadeIn(0.5f, EaseType.easeInOutSine);
    }
  }
}
