/*
 * Places one of the three lane markers that the leading Container creates, at the fixed point for
 * its index. The marker on the car's lane gets a sorting order one lower than the others.
 */
using System.Collections;
using ZennoVik.Libraries;
using ZennoVik.Tweens;
using static ZennoVik.Utilities.Sequence;
using UnityEngine;

namespace Assemblies.Pavilion03.Leading {

  public class Feeder : ZennoVik.Assemblies.Core.Image, ZennoVik.Assemblies.Core.IAssemblySprite {

    public const int AMOUNT = 3;
    private static Vector2[] POSITION_LIST = {
      new Vector2(364f, 516f),
      new Vector2(364f, 130f),
      new Vector2(364f, -256f)
    };

    /// <summary>
    /// -1 means no lane yet; the Container assigns 0, 1 or 2 right after Instantiate.
    /// </summary>
    private int _index = -1;
    public int index {
      get {
        return this._index;
      }
      set {
        if (this._index == value) {
          return;
        }

        this._index = value;
      }
    }

    public override void Prepare() {
      base.Prepare();
      this.onPrepareDelegateList.Add(delegate() {
        // Reports not ready until index is assigned, since POSITION_LIST cannot be read with -1.
        if (this.index == -1) {
          return false;
        }

        this.position = POSITION_LIST[this.index];
        if (this.index == Models.Pavilion03.GameData.instance.carPositionIndex) {
          // With carPositionIndex 1, the feeder with index 1 ends at (364, 130) with its
          // sortingOrder one below its starting value.
          sortingOrder --;
        }
        return true;
      });
    }

    public override IEnumerator Perform() {
      yield return this.StartCoroutine(base.Perform());
    }

  }

}
