/*
 * Holds the pack list that goes to and from JSON, and loads it at start-up from a local cache
 * file, a server request and a bundled tutorial resource. Load runs one of two coroutines,
 * depending on whether the cache file exists. Each coroutine waits for the request, merges the
 * data or falls back to the cache, puts the tutorial pack at index 0 and saves. When the coroutine
 * completes, LoadedAllPackages hands the static instance to Manager and sets Loaded. Save rewrites
 * the cache file and is also called after a stage is cleared.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using UniRx;
using UnityEngine;

namespace JalsaTia.Gummi.Model
{
  /// <summary>
  /// ゲーム情報
  /// </summary>
  [Serializable]
  public class Game
  {
    private const string JSON_FILE_URL_DOMAIN_DEVELOPMENT = "https://content-dev.example";
    private const string JSON_FILE_URL_DOMAIN_PRODUCTION = "https://content.example";
    private const string JSON_FILE_URL_PATH = "/Data/gummi/game_group.json";
    /// <summary>
    /// The cache file lives under Unity's persistent data path, which survives app restarts.
    /// </summary>
    private static readonly string JSON_FILE_PATH = Path.Combine(Application.persistentDataPath, "game.json");

    /// <summary>
    /// Assigned by the load coroutines and read through Instance; it is null until one of them
    /// assigns it.
    /// </summary>
    private static Game instance;

    public static Game Instance
    {
      get { return instance; }
      set { instance = value; }
    }

    /// <summary>
    /// シリアライズされた値を格納するフィールド
    /// </summary>
    [SerializeField]
    private List<Pack> game_groups;

    public List<Pack> PackList
    {
      get { return this.game_groups; }
      set { this.game_groups = value; }
    }

    /// <summary>
    /// GameFromServer and LoadedFromServer pass the request's result to the waiting coroutine; Load
    /// resets both before each run.
    /// </summary>
    public static Game GameFromServer { get; set; }
    public static bool LoadedFromServer { get; set; }
    public bool Loaded { get; set; }

    /// <summary>
    /// ゲーム情報をロード
    /// </summary>
    public static void Load()
    {
      LoadedFromServer = false;
      GameFromServer = null;

      // ゲーム情報のキャッシュがあるかどうか
      var isCachedGame = File.Exists(JSON_FILE_PATH);
      if (isCachedGame)
      {
        // ゲーム情報のキャッシュをロード → サーバーのゲーム情報で更新してキャッシュを上書きする
        Observable.FromCoroutine(LoadFromCacheAndServer)
          .Subscribe(_ => LoadedAllPackages());
      }
      else
      {
        // ゲーム情報を外部からロード → キャッシュがある場合と同様
        Observable.FromCoroutine(LoadFromServer)
          .Subscribe(_ => LoadedAllPackages());
      }
    }

    private static void LoadedAllPackages()
    {
      // Shares the loaded instance with Manager, and Loaded marks that loading has finished.
      Manager.Instance.Game = instance;
      instance.Loaded = true;
    }

    /// <summary>
    /// ゲーム情報のキャッシュ
    /// ロードした場合、サーバーから取得した場合のゲーム情報を格納する
    /// </summary>
    public void Save()
    {
      // FileMode.Create truncates an existing file, so each save replaces the whole cache;
      // JsonUtility runs each Stage's OnBeforeSerialize while writing.
      using (var fs = new FileStream(JSON_FILE_PATH, FileMode.Create))
      using (var sw = new StreamWriter(fs, Encoding.UTF8))
      {
        sw.Write(JsonUtility.ToJson(this));
      }
    }

    /// <summary>
    /// サーバーから最新ゲーム情報をロードする必要があるかどうか
    /// </summary>
    /// <returns></returns>
    private static bool NeedToLoadFromServer()
    {
      var cacheReservedDateTimeLoadFromServer = GetReservedDateTimeLoadFromServer();
      // With no stored time, reserves 09:00 of the next day and reports that a load is due.
      if (cacheReservedDateTimeLoadFromServer == default(DateTime))
      {
        // 次回ロードを予約した時刻を作る
        // 翌日の9時を予約した時刻として利用する
        var tomorrow = DateTime.Today.AddDays(1).AddHours(9);
        SetReservedDateTimeLoadFromServer(tomorrow);
        return true;
      }

      // キャッシュに保存しておいた予約時刻が過ぎているかどうか
      if (cacheReservedDateTimeLoadFromServer < DateTime.Now)
      {
        // 予約時刻を過ぎているので、翌日に予約し直す
        SetReservedDateTimeLoadFromServer(cacheReservedDateTimeLoadFromServer.AddDays(1));
        // The reservation moves one day past the stored time, not past now. If three days have
        // passed, the next call also returns true and moves it again.
        return true;
      }

      // 上記以外は現状はロードが必要ではなく、次回ロード予約済み状態
      return false;
    }

    #region Static PlayerPrefs

    /// <summary>
    /// サーバーからゲーム情報をロードすることが予約されている時刻
    /// </summary>
    private const string PREFS_KEY_RESERVED_DATE_TIME_LOAD_FROM_SERVER = "ReservedDateTimeLoadFromServer";

    /// <summary>
    /// サーバーからゲーム情報をロードすることが予約されている時刻
    /// </summary>
    /// <returns></returns>
    private static DateTime GetReservedDateTimeLoadFromServer()
    {
      // 予約された日時がなければ既定値を返す
      var reservedDateTimeString = PlayerPrefs.GetString(PREFS_KEY_RESERVED_DATE_TIME_LOAD_FROM_SERVER);
      // A missing key gives an empty string, which maps to default(DateTime) and so to the
      // first-time branch in NeedToLoadFromServer.
      if (string.IsNullOrEmpty(reservedDateTimeString))
      {
        return default(DateTime);
      }

      // Parse and the ToString in the setter both use the current culture, so the stored text is
      // read back in the format it was written.
      return DateTime.Parse(reservedDateTimeString);
    }

    /// <summary>
    /// サーバーからゲーム情報をロードすることが予約されている時刻の設定
    /// </summary>
    /// <param name="reservedDateTime">次回サーバーから取得する日時</param>
    private static void SetReservedDateTimeLoadFromServer(DateTime reservedDateTime)
    {
      PlayerPrefs.SetString(PREFS_KEY_RESERVED_DATE_TIME_LOAD_FROM_SERVER, reservedDateTime.ToString());
    }

    #endregion

    #region キャッシュとサーバーからロード

    /// <summary>
    /// キャッシュからロードした後、サーバーのゲーム情報で更新する
    /// </summary>
    /// <returns></returns>
    private static IEnumerator LoadFromCacheAndServer()
    {
      // キャッシュからロード
      LoadFromCache();
      
      // サーバーからゲーム情報をロード
      LoadNormalPackagesFromServer();

      // サーバーからのゲーム情報のロードが完了するまで待つ
      while (!LoadedFromServer)
      {
        // Polls once per frame; LoadedFromServer turns true on success and on error, so the loop
        // ends once the request completes.
        yield return null;
      }

      // On failure, the cache is read again and used as it is, without the tutorial insert or the
      // save below.
      if (GameFromServer == null)
      {
        // サーバーから取得できなかった場合はキャッシュを使う
        LoadFromCache();
        LoadedAllPackages();
        yield break;
      }

      // サーバーのゲーム情報にキャッシュの情報を上書きする
      GameFromServer = OverWriteServerWithCache(GameFromServer, instance);

      // 最後以外のブロックを公開する
      for (int i = 0; i < GameFromServer.PackList.Count - 1; i++)
      {
        // Every pack except the last is marked shown; the last keeps the Shown value the merge
        // gave it.
        GameFromServer.PackList[i].Shown = true;
      }

      // 最後のブロックが未公開ならNewバッジを表示する
      if (!GameFromServer.PackList.Last().Shown)
      {
        // An unshown last pack gets its New badge shown; a last pack that is already shown keeps
        // its badge setting.
        GameFromServer.PackList.Last().HideNewBadge = false;
      }

      // チュートリアルのブロックをゲーム情報の先頭に挿入する
      GameFromServer.PackList.Insert(0, instance.PackList[0]);

      // ゲーム情報を更新
      instance = GameFromServer;

      // ゲーム情報のキャッシュ
      instance.Save();
    }

    /// <summary>
    /// キャッシュからゲーム情報をロードする
    /// </summary>
    private static void LoadFromCache()
    {
      // FileMode.Open throws if the file is gone; Load takes this path only after File.Exists, and
      // the fallback rereads the same file.
      using (var fs = new FileStream(JSON_FILE_PATH, FileMode.Open))
      using (var sr = new StreamReader(fs, Encoding.UTF8))
      {
        instance = JsonUtility.FromJson<Game>(sr.ReadToEnd());
      }
    }

    /// <summary>
    /// game_group.jsonのゲーム情報にキャッシュの情報を上書きする
    /// </summary>
    /// <param name="server">game_group.jsonのゲーム情報</param>
    /// <param name="cache">キャッシュしているゲーム情報</param>
    /// <returns></returns>
    private static Game OverWriteServerWithCache(Game server, Game cache)
    {
      // Pairs packs by Id in a nested loop. Server packs with no cached match keep their server
      // values, and cached packs missing from the server are dropped, because the server object is
      // what is returned.
      for (int packCacheIndex = 0; packCacheIndex < cache.PackList.Count; packCacheIndex++)
      {
        for (int packServerIndex = 0; packServerIndex < server.PackList.Count; packServerIndex++)
        {
          if (cache.PackList[packCacheIndex].Id == server.PackList[packServerIndex].Id)
          {
            // Only Shown and HideNewBadge come from the cache; everything else stays as the server
            // sent it.
            server.PackList[packServerIndex].OverWrite(cache.PackList[packCacheIndex]);

            // Stages are paired by index, not by Id. Only indices present in both packs are
            // overwritten.
            for (int stageCacheIndex = 0; stageCacheIndex < server.PackList[packServerIndex].StageList.Count && stageCacheIndex < cache.PackList[packCacheIndex].StageList.Count; stageCacheIndex++)
            {
              server.PackList[packServerIndex].StageList[stageCacheIndex].OverWrite(cache.PackList[packCacheIndex].StageList[stageCacheIndex]);
            }
          }
        }
      }
      return server;
    }
    #endregion

    #region サーバーからロード

    /// <summary>
    /// サーバーからゲーム情報をロードする
    /// </summary>
    /// <returns></returns>
    private static IEnumerator LoadFromServer()
    {
      // firstTime makes every server pack shown, because a fresh install has no cache to carry
      // Shown over.
      LoadNormalPackagesFromServer(firstTime: true);

      // サーバーからのゲーム情報のロードが完了するまで待つ
      while (!LoadedFromServer)
      {
        yield return null;
      }

      // チュートリアルのブロックをゲーム情報の先頭に挿入する
      instance = GameFromServer ?? new Game { PackList = new List<Pack>() };
      // If the request failed, GameFromServer stays null and only the tutorial pack is used.
      instance.PackList.Insert(0, LoadTutorialPackageFromCache());

      // ゲーム情報のキャッシュ
      instance.Save();
    }

    /// <summary>
    /// パッケージ(開催中、公開中、作成中、開催予定)をサーバーからロードする
    /// </summary>
    /// <param name="firstTime">はじめての利用かどうかのフラグ（ほとんどfalse）</param>
    private static void LoadNormalPackagesFromServer(bool firstTime = false)
    {
      // A debug build uses the development host and any other build uses the production host; both
      // use JSON_FILE_URL_PATH.
      ObservableUnityWebRequest.GetText(
        (Debug.isDebugBuild ? JSON_FILE_URL_DOMAIN_DEVELOPMENT : JSON_FILE_URL_DOMAIN_PRODUCTION) + JSON_FILE_URL_PATH)
        .Subscribe(text =>
        {
          // GameFromServer is set before LoadedFromServer, so the waiting loop never sees the flag
          // without the data.
          GameFromServer = JsonUtility.FromJson<Game>(text);

          if (firstTime)
          {
            GameFromServer.PackList.ForEach(x => x.Shown = true);
          }
          LoadedFromServer = true;
        },
        (exception) =>
        {
          // An error still sets the flag so the waiting coroutine ends; GameFromServer stays null,
          // as Load left it.
          LoadedFromServer = true;
        });
    }

    /// <summary>
    /// チュートリアルのパッケージをリソースからロードする
    /// </summary>
    /// <returns>チュートリアルのパッケージ</returns>
    private static Pack LoadTutorialPackageFromCache()
    {
      // Reads the bundled "Tutorial" text asset and returns the first pack of the Game it holds.
      var tutorialJsonFile = Resources.Load<TextAsset>("Tutorial");
      var tutorialGame = JsonUtility.FromJson<Game>(tutorialJsonFile.text);
      return tutorialGame.PackList[0];
    }
    #endregion
  }
}
