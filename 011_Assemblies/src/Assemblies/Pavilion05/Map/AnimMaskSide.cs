/*
 * One edge panel of the mask. Prepare anchors it to its side and parks it 3408 units outward (2272
 * × 1.5). Perform slides it to the origin to close in. If canRewind is set, it slides back to the
 * parked spot once Container's preparation flag is true.
 */
namespace Assemblies.Pavilion05.Map {
  public class AnimMaskSide : ZennoVik.Assemblies.Core.Image, ZennoVik.Assemblies.Core.IAssemblyRawImage {
    public bool canRewind = true;
    public AnimMaskSide.Side side = AnimMaskSide.Side.Unknown;
    private UnityEngine.Vector2 defaultPosition;
    public enum Side {
      Left,
      Right,
      Top,
      Bottom,
      Unknown
    }
    public override void Prepare() {
      base.Prepare();
      this.onPrepareDelegateList.Add(delegate () {
        // Unknown means the creator has not chosen a side yet, and returning false keeps this
        // check failing until one is set.
        if (this.side == AnimMaskSide.Side.Unknown) {
          return false;
        }
        switch (this.side) {
          case AnimMaskSide.Side.Left:
            this.anchor = ZennoVik.Assemblies.Core.Rect.Anchor.MiddleLeft;
            this.position = new UnityEngine.Vector2(-2272f, 0.0f) * 1.5f;
            break;
          case AnimMaskSide.Side.Right:
            this.anchor = ZennoVik.Assemblies.Core.Rect.Anchor.MiddleRight;
            this.position = new UnityEngine.Vector2(2272f, 0.0f) * 1.5f;
            break;
          case AnimMaskSide.Side.Top:
            this.anchor = ZennoVik.Assemblies.Core.Rect.Anchor.TopCenter;
            this.position = new UnityEngine.Vector2(0.0f, 2272f) * 1.5f;
            break; 
          case AnimMaskSide.Side.Bottom:
            this.anchor = ZennoVik.Assemblies.Core.Rect.Anchor.BottomCenter;
            this.position = new UnityEngine.Vector2(0.0f, -2272f) * 1.5f;
            break;
        }
        // The position is stored after the switch, so the rewind move returns to the parked spot;
        // for example, Right stores (3408, 0).
        this.defaultPosition = this.position;
        return true;
      });
    }
    public override System.Collections.IEnumerator Perform () {
      yield return base.Perform();
      // Both branches close in the same way, and only the rewind branch waits on the flag before
      // moving back over 0.5.
      if (this.canRewind) {
        this.sequence.InitOrLoad("Init").MoveTo(this, UnityEngine.Vector3.zero, 0.75f)
        .Wait(1.0f)
        .WaitForResult(delegate () {
          return Container.instance.isMissionSSAnimPrepareCompleted;
        }).MoveTo(this, this.defaultPosition, 0.5f)
        .Wait(1.0f)
        .Run();
      } else {
        this.sequence.InitOrLoad("Init").MoveTo(this, UnityEngine.Vector3.zero, 0.75f)
        .Wait(1.0f)
        .Run();
      }
    }
  }
}
