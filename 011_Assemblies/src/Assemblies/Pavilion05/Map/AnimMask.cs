/*
 * Builds the closing mask from one centre image and four edge panels, copying canRewind into each.
 * It then waits for Container's mission animation preparation flag and destroys itself 1.25
 * seconds later.
 */
namespace Assemblies.Pavilion05.Map {
  public class AnimMask : ZennoVik.Assemblies.Core.Rect {
    public bool canRewind = true;
    public override void Prepare() {
      base.Prepare();
      this.onPrepareDelegateList.Add(delegate () {
        return true;
      });
    }
    public override System.Collections.IEnumerator Perform () {
      yield return base.Perform();
      // メイン。
      AnimMaskMain main = this.Instantiate<AnimMaskMain>();
      // canRewind is copied before the children run, so the centre and the sides either all
      // reverse after the flag or all stay closed.
      main.canRewind = this.canRewind;
      // サイド。
      AnimMaskSide sideLeft = this.Instantiate<AnimMaskSide>();
      sideLeft.canRewind = this.canRewind;
      // Each side must be given a Side value, because AnimMaskSide's readiness check stays false
      // while it is Unknown.
      sideLeft.side = AnimMaskSide.Side.Left;
      AnimMaskSide sideRight = this.Instantiate<AnimMaskSide>();
      sideRight.canRewind = this.canRewind;
      sideRight.side = AnimMaskSide.Side.Right;
      AnimMaskSide sideTop = this.Instantiate<AnimMaskSide>();
      sideTop.canRewind = this.canRewind;
      sideTop.side = AnimMaskSide.Side.Top;
      AnimMaskSide sideBottom = this.Instantiate<AnimMaskSide>();
      sideBottom.canRewind = this.canRewind;
      sideBottom.side = AnimMaskSide.Side.Bottom;
      // イベント発生まで待機していい感じのタイミングで終了。
      this.sequence.InitOrLoad("Init").WaitForResult(delegate () {
        return Container.instance.isMissionSSAnimPrepareCompleted;
      }).Add(delegate () {
        // The 1.25 second delay is longer than the 0.75 and 0.5 durations the children use to
        // rewind.
        Destroy(this.gameObject, 1.25f);
      }).Run();
    }
  }
}
