/*
 * Plays a fixed timeline of sound effects for one map animation. Prepare adds a readiness check on
 * six audio clips. Perform offsets the node by the 2D camera's local x and y, then runs the
 * "sounds" sequence once Container reports that mission animation preparation is complete.
 */
namespace Assemblies.Pavilion05.Map {
  public class AnimReplenishing : ZennoVik.Assemblies.Core.Anime {
    public override void Prepare() {
      base.Prepare();
      // The check returns the loader's answer for the whole list, so any clip not ready keeps it
      // false.
      this.onPrepareDelegateList.Add(delegate () {
        ZennoVik.Libraries.ResourceLoader resourceLoader = ZennoVik.Libraries.ResourceLoader.instance;
        System.Collections.Generic.List<string> paths = new System.Collections.Generic.List<string>() {
          "Pavilion05/Map/anime_se/SE_carwater",
          "Pavilion05/Map/anime_se/SE_caropen",
          "Pavilion05/Map/anime_se/SE_run",
          "Pavilion05/Map/anime_se/SE_carwash",
          "Pavilion05/Map/anime_se/SE_kira",
          "Pavilion05/Map/anime_se/SE_clean"
        };
        return resourceLoader.IsReadyAudioItems(paths);
      });
    }
    public override System.Collections.IEnumerator Perform () {
      yield return base.Perform();
      // Container.MissionSSAnimShowed で表示のため、わざわざ this.position を上書き。
      this.position += new UnityEngine.Vector2(Root.instance.camera2D.transform.localPosition.x, Root.instance.camera2D.transform.localPosition.y);
      // アニメ開始。
      this.sequence.InitOrLoad("sounds").WaitForResult(delegate () {
        // After the flag turns true the timeline begins with a 0.35 pause. Its Wait values total
        // 8.75 before WaitForFinishPlay delays. In one step SE_button and SE_run start together
        // with no wait between them.
        return Container.instance.isMissionSSAnimPrepareCompleted;
      }).Wait(0.35f)
      .PlayCustom("Pavilion05/Map/anime_se/SE_run", "SE_run").Wait(0.5f).WaitForFinishPlay("SE_run")
      .Wait(0.35f)
      .PlayCustom("Pavilion05/Map/anime_se/SE_caropen", "SE_caropen").Wait(0.4f).WaitForFinishPlay("SE_caropen")
      .PlayCustom("Pavilion05/Map/anime_se/SE_run", "SE_run").Wait(0.5f).WaitForFinishPlay("SE_run")
      .Wait(0.3f).Add(delegate () {
        // Cuts the SE_run that is still playing 0.3 after the previous run step, before the SE_nyu
        // steps begin.
        ZennoVik.Libraries.ResourceLoader.instance.Stop("SE_run");
      })
      .PlayCustom("Pavilion05/Map/anime_se/SE_nyu", "SE_nyu").Wait(0.3f).WaitForFinishPlay("SE_nyu")
      .PlayCustom("Pavilion05/Map/anime_se/SE_nyu", "SE_nyu").Wait(0.3f).WaitForFinishPlay("SE_nyu")
      .PlayCustom("Pavilion05/Map/anime_se/SE_nyu", "SE_nyu").Wait(0.3f).WaitForFinishPlay("SE_nyu")
      .PlayCustom("Pavilion05/Map/anime_se/SE_button", "SE_button").Wait(0.5f).WaitForFinishPlay("SE_button")
      .Wait(0.75f)
      .PlayCustom("Pavilion05/Map/anime_se/SE_nyu", "SE_nyu").Wait(0.3f).WaitForFinishPlay("SE_nyu")
      .Wait(0.1f)
      .PlayCustom("Pavilion05/Map/anime_se/SE_button", "SE_button")
      .PlayCustom("Pavilion05/Map/anime_se/SE_run", "SE_run").Wait(1.25f)
      .PlayCustom("Pavilion05/Map/anime_se/SE_button", "SE_button").Wait(0.5f).WaitForFinishPlay("SE_button")
      .Wait(0.25f)
      .PlayCustom("Pavilion05/Map/anime_se/SE_caropen", "SE_caropen").Wait(0.4f).WaitForFinishPlay("SE_caropen")
      .Add(delegate () {
        // The SE_run started alongside the button sound has no finish wait, so it is stopped here
        // before SE_run is played again.
        ZennoVik.Libraries.ResourceLoader.instance.Stop("SE_run");
      })
      .PlayCustom("Pavilion05/Map/anime_se/SE_run", "SE_run").Wait(0.25f)
      .PlayCustom("Pavilion05/Map/anime_se/SE_kira", "SE_kira").Wait(0.75f)
      .PlayCustom("Pavilion05/Map/anime_se/SE_caropen", "SE_caropen").Wait(0.4f).WaitForFinishPlay("SE_caropen")
      .Run();
    }
  }
}
