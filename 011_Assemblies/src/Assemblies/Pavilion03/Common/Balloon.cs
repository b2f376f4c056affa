/*
 * Shows a fading balloon that holds the order frame and passes stop and check-mark requests on to
 * it. Prepare first adds a canvas group, and the next step reports false while uCanvasGroup is
 * still null. Perform then creates the BalloonFrame. Stop and ShowCheckSign use that frame, so
 * they need Perform to have finished first.
 */
using System.Collections;
using System.Collections.Generic;
using ZennoVik.ObservableExtensions;
using static ZennoVik.Assemblies.Base;
using ZennoVik.Assemblies.Core;
using ZennoVik.Behaviours;
using ZennoVik.Libraries;
using static ZennoVik.Utilities.Sequence;
using ZennoVik.Tweens;
using UnityEngine;
using UnityEngine.UI;
using Models.Pavilion03;
using Assemblies.Pavilion03.FillFuel;

namespace Assemblies.Pavilion03.Common {
  public class Balloon : ZennoVik.Assemblies.Core.Rect {
    private BalloonFrame frame;

    public Balloon() : base() {}

    public override void Prepare() {
      base.Prepare();

      onPrepareDelegateList.Add(() => {
        AddCanvasGroup(false, false, false);
        return true;
      });

      onPrepareDelegateList.Add(() => {
        if (uCanvasGroup == null) {
          return false;
        }
        return true;
      });
    }

    public override IEnumerator Perform() {
      yield return StartCoroutine(base.Perform());
      frame = Instantiate<BalloonFrame>();
    }

    public void Show() {
      // Fades in over half a second with sine easing; Hide runs the same fade in reverse.
      FadeIn(0.5f, EaseType.easeInOutSine);
    }

    public void Stop() {
      frame.Stop();
    }

    public void ShowCheckSign() {
      frame.ShowCheckSign();
    }

    public void Hide() {
      FadeOut(0.5f, EaseType.easeInOutSine);
    }
  }
}
