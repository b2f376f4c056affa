/*
 * Shrinks the mask image to zero scale over 0.5. When canRewind is set, it then waits for
 * Container's preparation flag and grows the image to three times normal scale over 0.75.
 */
namespace Assemblies.Pavilion05.Map {
  public class AnimMaskMain : ZennoVik.Assemblies.Core.Image, ZennoVik.Assemblies.Core.IAssemblySprite {
    public bool canRewind = true;
    public override void Prepare() {
      base.Prepare();
      this.onPrepareDelegateList.Add(delegate () {
        return true;
      });
    }
    public override System.Collections.IEnumerator Perform () {
      yield return base.Perform();
      // canRewind is read once here, so changing it later does not switch branches.
      if (this.canRewind) {
        this.sequence.InitOrLoad("Init").ScaleTo(this, UnityEngine.Vector3.zero, 0.5f)
        .Wait(1.0f)
        .WaitForResult(delegate () {
          return Container.instance.isMissionSSAnimPrepareCompleted;
        }).ScaleTo(this, UnityEngine.Vector3.one * 3f, 0.75f)
        .Wait(1.0f)
        .Run();
      } else {
        // Without rewind the image stays at zero scale, and nothing waits for the Container flag.
        this.sequence.InitOrLoad("Init").ScaleTo(this, UnityEngine.Vector3.zero, 0.5f)
        .Wait(1.0f)
        .Run();
      }
    }
  }
}
