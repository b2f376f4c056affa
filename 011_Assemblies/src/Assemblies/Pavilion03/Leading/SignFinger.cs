/*
 * Finger hint that slides from one point to another. The Container drives Show and Hide and passes
 * the car's position as the start point.
 */
using System.Collections;
using ZennoVik;
using ZennoVik.Libraries;
using ZennoVik.Tweens;
using static ZennoVik.Utilities.Sequence;
using UnityEngine;

namespace Assemblies.Pavilion03.Leading {

  public class SignFinger : ZennoVik.Assemblies.Core.Image, ZennoVik.Assemblies.Core.IAssemblySprite {

    public override void Prepare() {
      base.Prepare();
      this.onPrepareDelegateList.Add(delegate() {
        return true;
      });
    }

    public override IEnumerator Perform() {
      yield return this.StartCoroutine(base.Perform());
    }

    public void Show(Vector3 from, Vector3 to) {
      // A call while the sequence exists is ignored, so repeated Show calls from pointer releases
      // don't restart the slide midway.
      if (this.sequence.Exists("ShowFingerSign")) {
        return;
      }

      this.sequence.InitOrLoad("ShowFingerSign", true)
        .Add(() => {
          // Alpha is set to 0.8 at each start, which undoes the 0 that Hide leaves behind.
          this.alpha = 0.8f;
        })
        .MoveWithWait(this, 
          from,
          to,
          1.5f)
        .Run();
    }

    public void Hide() {
      if (this.sequence.Exists("ShowFingerSign")) {
        // Stopping alone would leave the finger visible where it halted, so alpha is cleared too;
        // when no sequence exists, nothing changes.
        this.sequence.Load("ShowFingerSign").StopImmediately();
        this.alpha = 0f;
      }
    }

  }

}
