/*
 * Plays a fixed timeline of eleven sound cues for one map animation. Prepare adds a readiness
 * check on eight audio clips. Perform offsets the node by the 2D camera's local x and y, then runs
 * the "sounds" sequence once Container reports that mission animation preparation is complete.
 */
namespace Assemblies.Pavilion05.Map {
  public class AnimPolice : ZennoVik.Assemblies.Core.Anime {
    public override void Prepare() {
      base.Prepare();
      // The check is false while the loader reports any listed clip as not ready.
      this.onPrepareDelegateList.Add(delegate () {
        ZennoVik.Libraries.ResourceLoader resourceLoader = ZennoVik.Libraries.ResourceLoader.instance;
        System.Collections.Generic.List<string> paths = new System.Collections.Generic.List<string>() {
          "Pavilion05/Map/anime_se/SE_brake",
          "Pavilion05/Map/anime_se/SE_caropen",
          "Pavilion05/Map/anime_se/SE_run",
          "Pavilion05/Map/anime_se/SE_blink",
          "Pavilion05/Map/anime_se/SE_wallet_throw1",
          "Pavilion05/Map/anime_se/SE_wallet_get",
          "Pavilion05/Map/anime_se/SE_wallet_throw2",
          "Pavilion05/Map/anime_se/SE_kira"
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
        // Nothing further runs until the flag is true. The Wait values sum to 5.85, a lower bound
        // before WaitForFinishPlay delays. SE_wallet_throw2 and SE_kira lack a finish wait, so the
        // following clip starts 0.8 and 0.75 after them.
        return Container.instance.isMissionSSAnimPrepareCompleted;
      }).PlayCustom("Pavilion05/Map/anime_se/SE_brake", "SE_brake").Wait(0.5f).WaitForFinishPlay("SE_brake")
      .PlayCustom("Pavilion05/Map/anime_se/SE_caropen", "SE_caropen").Wait(0.4f).WaitForFinishPlay("SE_caropen")
      .PlayCustom("Pavilion05/Map/anime_se/SE_run", "SE_run").Wait(0.5f).WaitForFinishPlay("SE_run")
      .PlayCustom("Pavilion05/Map/anime_se/SE_blink", "SE_blink").Wait(0.5f).WaitForFinishPlay("SE_blink")
      .PlayCustom("Pavilion05/Map/anime_se/SE_wallet_throw1", "SE_wallet_throw1").Wait(0.5f).WaitForFinishPlay("SE_wallet_throw1")
      .PlayCustom("Pavilion05/Map/anime_se/SE_wallet_get", "SE_wallet_get").Wait(0.5f).WaitForFinishPlay("SE_wallet_get")
      .PlayCustom("Pavilion05/Map/anime_se/SE_run", "SE_run").Wait(0.5f).WaitForFinishPlay("SE_run")
      .PlayCustom("Pavilion05/Map/anime_se/SE_wallet_throw2", "SE_wallet_throw2").Wait(0.8f)
      .PlayCustom("Pavilion05/Map/anime_se/SE_kira", "SE_kira").Wait(0.75f)
      .PlayCustom("Pavilion05/Map/anime_se/SE_run", "SE_run").Wait(0.5f).WaitForFinishPlay("SE_run")
      .PlayCustom("Pavilion05/Map/anime_se/SE_caropen", "SE_caropen").Wait(0.4f).WaitForFinishPlay("SE_caropen")
      .Run();
    }
  }
}
