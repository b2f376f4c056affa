/*
 * Pulsing pointer over the car's lane. Each run resets it to 0.8 scale and full alpha, scales it
 * to 1.2, fades it out and then waits 1.5 s.
 */
using System.Collections;
using ZennoVik;
using ZennoVik.Libraries;
using ZennoVik.Tweens;
using static ZennoVik.Utilities.Sequence;
using Models.Pavilion03;
using UnityEngine;

namespace Assemblies.Pavilion03.Leading {

  public class SignPointer : ZennoVik.Assemblies.Core.Image, ZennoVik.Assemblies.Core.IAssemblySprite {

    public override void Prepare() {
      base.Prepare();
      this.onPrepareDelegateList.Add(delegate() {
        // Only y changes, stepping 400 per lane: 200, -200 and -600.
        this.position = new Vector2(this.position.x, 200f - 400f*GameData.instance.carPositionIndex);
        return true;
      });
    }

    public override IEnumerator Perform() {
      yield return this.StartCoroutine(base.Perform());
    }

    public void Show() {      
      this.sequence.InitOrLoad("ShowPointerSign", true)
        .Add(() => {
          // Reset at the start so every pass begins from the same size and opacity.
          this.scale = new Vector3(0.8f, 0.8f, 1f);
          this.alpha = 1f;
        })
        .ScaleTo(this, new Vector3(1.2f, 1.2f, 1f), 1f)
        .FadeOut(this, 1f)
        .Wait(1.5f)
        .Run();
    }

    public void Hide() {
      if (this.sequence.Exists("ShowPointerSign")) {
        // The sequence is stopped and alpha forced to 0, so the pointer does not stay visible at
        // whatever point the stop caught it.
        this.sequence.Load("ShowPointerSign").StopImmediately();
        this.alpha = 0f;
      }
    }

  }

}
