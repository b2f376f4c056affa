/*
 * Plays a fixed timeline of sound effects for one map animation. Prepare adds a readiness check on
 * a list of audio clips. After the base setup, Perform shifts the node by the 2D camera's local x
 * and y. It then runs the "sounds" sequence, which starts once Container reports that mission
 * animation preparation is complete.
 */
namespace Assemblies.Pavilion05.Map {
  public class AnimGS : ZennoVik.Assemblies.Core.Anime {
    public override void Prepare() {
      base.Prepare();
      // The check returns the loader's answer for the whole path list, so a single clip that is
      // not ready makes it false.
      this.onPrepareDelegateList.Add(delegate () {
        ZennoVik.Libraries.ResourceLoader resourceLoader = ZennoVik.Libraries.ResourceLoader.instance;
        System.Collections.Generic.List<string> paths = new System.Collections.Generic.List<string>() {
          "Pavilion05/Map/anime_se/SE_allright",
          "Pavilion05/Map/anime_se/SE_caropen",
          "Pavilion05/Map/anime_se/SE_run",
          "Pavilion05/Map/anime_se/SE_gasin",
          "Pavilion05/Map/anime_se/SE_kira",
          "Pavilion05/Map/anime_se/SE_bye",
          "Pavilion05/Map/anime_se/SE_magic"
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
        // Nothing after this check runs until the Container flag is true. The Wait values that
        // follow sum to 6.25, which is a lower bound on the timeline's length before the
        // WaitForFinishPlay steps add any remaining clip time.
        return Container.instance.isMissionSSAnimPrepareCompleted;
      }).PlayCustom("Pavilion05/Map/anime_se/SE_run", "SE_run").Wait(1.75f)
      .PlayCustom("Pavilion05/Map/anime_se/SE_allright", "SE_allright").Wait(0.5f).WaitForFinishPlay("SE_allright")
      .PlayCustom("Pavilion05/Map/anime_se/SE_run", "SE_run").Wait(0.5f)
      .PlayCustom("Pavilion05/Map/anime_se/SE_run", "SE_run").Wait(0.5f).WaitForFinishPlay("SE_run")
      .PlayCustom("Pavilion05/Map/anime_se/SE_gasin", "SE_gasin").Wait(0.5f).WaitForFinishPlay("SE_gasin")
      .Wait(0.25f)
      .PlayCustom("Pavilion05/Map/anime_se/SE_magic", "SE_magic").Wait(0.75f)
      .PlayCustom("Pavilion05/Map/anime_se/SE_kira", "SE_kira").Wait(0.5f).WaitForFinishPlay("SE_kira")
      .Wait(0.25f)
      .PlayCustom("Pavilion05/Map/anime_se/SE_run", "SE_run").Wait(0.25f).Add(delegate () {
        // The last SE_run has no WaitForFinishPlay, so it is stopped by key 0.25 after it starts,
        // before SE_bye plays.
        ZennoVik.Libraries.ResourceLoader.instance.Stop("SE_run");
      })
      .PlayCustom("Pavilion05/Map/anime_se/SE_bye", "SE_bye").Wait(0.5f).WaitForFinishPlay("SE_bye")
      .Run();
    }
  }
}
