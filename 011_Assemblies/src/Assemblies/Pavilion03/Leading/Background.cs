/*
 * The raw-image background of the Leading screen, with no behaviour beyond the base Image setup.
 */
using System.Collections;
using ZennoVik.Behaviours;
using static ZennoVik.Assemblies.Base;
using ZennoVik.Assemblies.Core;
using static ZennoVik.Utilities.Sequence;
using UnityEngine;
using UnityEngine.EventSystems;
using Models.Pavilion03;

namespace Assemblies.Pavilion03.Leading {
  public class Background : Image, IAssemblyRawImage {

    public Background() : base() {}

    public override void Prepare() {
      base.Prepare();

      onPrepareDelegateList.Add(() => {
        return true;
      });
    }

    public override IEnumerator Perform() {
      yield return StartCoroutine(base.Perform());
    }
  }
}
