/*
 * Plays a fixed timeline of sound effects for one map animation. Prepare adds a readiness check on
 * seven audio clips. After the base setup, Perform offsets the node by the 2D camera's local x and
 * y. It then runs the "sounds" sequence once Container reports that mission animation preparation
 * is complete.
 */
namespace Assemblies.Pavilion05.Map {
  public class AnimHospital : ZennoVik.Assemblies.Core.Anime {
    public override void Prepare() {
      base.Prepare();
      // The check returns whether the loader reports the whole list as ready, so one missing clip
      // keeps it false.
      this.onPrepareDelegateList.Add(delegate () {
        ZennoVik.Libraries.ResourceLoader resourceLoader = ZennoVik.Libraries.ResourceLoader.instance;
        System.Collections.Generic.List<string> paths = new System.Collections.Generic.List<string>() {
          "Pavilion05/Map/anime_se/SE_caropen",
          "Pavilion05/Map/anime_se/SE_run",
          "Pavilion05/Map/anime_se/SE_kira",
          "Pavilion05/Map/anime_se/SE_walk",
          "Pavilion05/Map/anime_se/SE_healing",
          "Pavilion05/Map/anime_se/SE_brake",
          "Pavilion05/Map/anime_se/SE_switch"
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
        // The timeline holds here until the Container flag is true. Its Wait values sum to 6.3, a
        // lower bound before WaitForFinishPlay delays. SE_healing and SE_kira have no finish wait,
        // so the next clip starts 1.0 and 0.25 after them and may overlap.
        return Container.instance.isMissionSSAnimPrepareCompleted;
      }).PlayCustom("Pavilion05/Map/anime_se/SE_caropen", "SE_caropen").Wait(0.4f).WaitForFinishPlay("SE_caropen")
      .PlayCustom("Pavilion05/Map/anime_se/SE_run", "SE_run").Wait(0.5f).WaitForFinishPlay("SE_run")
      .PlayCustom("Pavilion05/Map/anime_se/SE_walk", "SE_walk").Wait(0.5f).WaitForFinishPlay("SE_walk")
      .PlayCustom("Pavilion05/Map/anime_se/SE_healing", "SE_healing").Wait(1.0f)
      .PlayCustom("Pavilion05/Map/anime_se/SE_brake", "SE_brake").Wait(0.5f).WaitForFinishPlay("SE_brake")
      .PlayCustom("Pavilion05/Map/anime_se/SE_caropen", "SE_caropen").Wait(0.4f).WaitForFinishPlay("SE_caropen")
      .Wait(0.5f)
      .PlayCustom("Pavilion05/Map/anime_se/SE_run", "SE_run").Wait(0.5f).WaitForFinishPlay("SE_run")
      .Wait(0.25f)
      .PlayCustom("Pavilion05/Map/anime_se/SE_kira", "SE_kira").Wait(0.25f)
      .PlayCustom("Pavilion05/Map/anime_se/SE_switch", "SE_switch").Wait(0.2f).WaitForFinishPlay("SE_switch")
      .PlayCustom("Pavilion05/Map/anime_se/SE_caropen", "SE_caropen").Wait(0.4f).WaitForFinishPlay("SE_caropen")
      .PlayCustom("Pavilion05/Map/anime_se/SE_run", "SE_run").Wait(0.5f).WaitForFinishPlay("SE_run")
      .PlayCustom("Pavilion05/Map/anime_se/SE_caropen", "SE_caropen").Wait(0.4f).WaitForFinishPlay("SE_caropen")
      .Run();
    }
  }
}
