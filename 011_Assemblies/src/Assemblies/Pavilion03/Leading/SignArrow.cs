/*
 * Arrow hint for the car's lane, whose image and height follow GameData.carPositionIndex; the
 * leading Container fades it in and out.
 */
using System.Collections;
using ZennoVik.Libraries;
using ZennoVik.Tweens;
using static ZennoVik.Utilities.Sequence;
using Models.Pavilion03;
using UnityEngine;
using StringExtension=ZennoVik.StringExtension;

namespace Assemblies.Pavilion03.Leading {

  public class SignArrow : ZennoVik.Assemblies.Core.Image, ZennoVik.Assemblies.Core.IAssemblySprite {

    public override void Prepare() {
      base.Prepare();
      this.onPrepareDelegateList.Add(delegate() {
        // Image names count from 01, so lane 0 uses sign_arrow_01 and lane 2 uses sign_arrow_03.
        this.imageName = StringExtension.Sprintf("sign_arrow_{0:D2}", GameData.instance.carPositionIndex + 1);
        // Only y changes, stepping 310 per lane: 220, -90 and -400.
        this.position = new Vector2(this.position.x, 220f - 310f*GameData.instance.carPositionIndex);
        return true;
      });
    }

    public override IEnumerator Perform() {
      yield return this.StartCoroutine(base.Perform());
    }

    public void Show() {
      this.FadeIn(0.5f, EaseType.easeInOutSine);
    }

    public void Hide() {
      this.FadeOut(0.5f, EaseType.easeInOutSine);
    }

  }

}
