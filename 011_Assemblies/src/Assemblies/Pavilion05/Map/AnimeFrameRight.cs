/*
 * A sprite image with no behaviour of its own: its readiness check always passes, and Perform only
 * runs the base setup.
 */
namespace Assemblies.Pavilion05.Map {
  public class AnimeFrameRight : ZennoVik.Assemblies.Core.Image, ZennoVik.Assemblies.Core.IAssemblySprite {
    public override void Prepare() {
      base.Prepare();
      this.onPrepareDelegateList.Add(delegate () {
        return true;
      });
    }
    public override System.Collections.IEnumerator Perform () {
      yield return base.Perform();
    }
  }
}
