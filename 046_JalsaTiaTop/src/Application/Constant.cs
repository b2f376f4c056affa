/*
 * Holds the fixed values for the top screen: place codes, scroll, snap and slide tuning, cloud
 * animation counts and timings, the key-value store path, per-offset pavilion scale and position
 * tables, the scenes loaded additively under another scene, analytics names and dialog text. Every
 * member is static, and the path and platform values are read from UnityEngine.Application once,
 * when the class first initialises, so they describe the running device at that moment.
 */
using System.Collections.Generic;
using System.IO;
using UnityEngine;

namespace JalsaTia.Top.Application
{
  /// <summary>
  /// 定数クラス
  /// </summary>
  public static class Constant
  {
    public const string AdvertisementPlaceCodeMain = "top_check";
    public const string InformationPlaceCode = "top_information";
    public const int ZennoVikAppChunkCount = 4;
    public const float ZennoVikAppScrollThreshold = 0.125f;
    public const float ZennoVikAppScrollDuration = 0.5f;
    public const int PavilionSpreadCount = 4;
    public const float PavilionSnapThreshold = 0.1f;
    public const float ContentSlideDistance = 300f;
    public const float ContentSlideDuration = 0.5f;
    /// <summary>
    /// This is the only double among the numeric tuning values; the others are int or float.
    /// </summary>
    public const double CloudSpawnInterval = 3.0;
    public const int CloudPreloadCount = 15;
    public const int CloudDisappearCount = 3;
    public const float CloudMoveDuration = 30f;
    public const float ButtonActivateIntervalSeconds = 1f;
    public const float PavilionSnapVelocityThreshold = 500f;

    /// <summary>
    /// Resolves to persistentDataPath/JalsaTia/Top/default.kvs with platform separators. The same
    /// JalsaTia/Top folder also holds ZennoVikApp.json and the Pavilions image cache.
    /// </summary>
    public static readonly string KVSFilePath = Path.Combine(UnityEngine.Application.persistentDataPath, "JalsaTia", "Top", "default.kvs");

    /// <summary>
    /// Keys run from -4 to 4 as a signed offset from the centre slot 0. The scale falls
    /// symmetrically: 1.0 at the centre, 0.7 at ±1, 0.5 at ±2 and 0.4 at ±3 and ±4. The largest key
    /// magnitude equals PavilionSpreadCount (4). Indexing with any key outside -4..4 throws
    /// KeyNotFoundException.
    /// </summary>
    public static readonly Dictionary<int, Vector2> PavilionScaleMap = new Dictionary<int, Vector2>
    {
      { -4, new Vector2(0.4f, 0.4f) },
      { -3, new Vector2(0.4f, 0.4f) },
      { -2, new Vector2(0.5f, 0.5f) },
      { -1, new Vector2(0.7f, 0.7f) },
      {  0, new Vector2(1.0f, 1.0f) },
      {  1, new Vector2(0.7f, 0.7f) },
      {  2, new Vector2(0.5f, 0.5f) },
      {  3, new Vector2(0.4f, 0.4f) },
      {  4, new Vector2(0.4f, 0.4f) }
    };

    /// <summary>
    /// This table uses the same -4..4 keys as the scale map. Offsets ±2, ±3 and ±4 all sit at
    /// (±720, -120), so slots beyond one step stack at one point. The centre is the highest at y =
    /// -15, and ±1 drops to -85.
    /// </summary>
    public static readonly Dictionary<int, Vector2> PavilionPositionMap = new Dictionary<int, Vector2>
    {
      { -4, new Vector2(-720f, -120f) },
      { -3, new Vector2(-720f, -120f) },
      { -2, new Vector2(-720f, -120f) },
      { -1, new Vector2(-400f,  -85f) },
      {  0, new Vector2(   0f,  -15f) },
      {  1, new Vector2( 400f,  -85f) },
      {  2, new Vector2( 720f, -120f) },
      {  3, new Vector2( 720f, -120f) },
      {  4, new Vector2( 720f, -120f) }
    };

    /// <summary>
    /// Only Main and Main_Menu have entries. Main lists the three Main_Menu children plus Main_Menu
    /// itself and Main_Tenant. Main_Menu lists only its three children. Indexing with any other
    /// scene name throws KeyNotFoundException.
    /// </summary>
    public static readonly Dictionary<Enumerate.SceneName, List<Enumerate.SceneName>> AdditiveSceneListMap = new Dictionary<Enumerate.SceneName, List<Enumerate.SceneName>>
    {
      {
        Enumerate.SceneName.Main,
        new List<Enumerate.SceneName>
        {
          Enumerate.SceneName.Main_Menu,
          Enumerate.SceneName.Main_Menu_Information,
          Enumerate.SceneName.Main_Menu_Inquity,
          Enumerate.SceneName.Main_Menu_Parent,
          Enumerate.SceneName.Main_Tenant,
        }
      },
      {
        Enumerate.SceneName.Main_Menu,
        new List<Enumerate.SceneName>
        {
          Enumerate.SceneName.Main_Menu_Information,
          Enumerate.SceneName.Main_Menu_Inquity,
          Enumerate.SceneName.Main_Menu_Parent,
        }
      },
    };

    /// <summary>
    /// Only iOS and Android get custom names; every other platform falls through to the enum name
    /// in GetPlatformName.
    /// </summary>
    private static readonly Dictionary<RuntimePlatform, string> PlatformNameMap = new Dictionary<RuntimePlatform, string>
    {
      { RuntimePlatform.IPhonePlayer, "iOS" },
      { RuntimePlatform.Android, "Android" }
    };

    /// <summary>
    /// Static initialisers run in textual order. PlatformNameMap and this property must therefore
    /// stay above PlatformName. Otherwise GetPlatformName would see a null map or a default
    /// platform value.
    /// </summary>
    public static RuntimePlatform PlatformType { get; } = UnityEngine.Application.platform;

    /// <summary>
    /// Evaluated once when the class initialises; on any platform other than iOS or Android,
    /// including the editor, the platform enum name is used instead.
    /// </summary>
    public static string PlatformName { get; } = GetPlatformName(Constant.PlatformType);

    private static string GetPlatformName(RuntimePlatform platform)
    {
      string name;
      // For example, RuntimePlatform.IPhonePlayer yields "iOS" rather than its enum name
      // "IPhonePlayer", while WindowsEditor yields "WindowsEditor".
      return PlatformNameMap.TryGetValue(platform, out name) ? name : platform.ToString();
    }

    /// <summary>
    /// FirebaseAnalytics用定数クラス
    /// </summary>
    public static class FirebaseAnalytics
    {
      /// <summary>
      /// These are the string values sent as analytics names. TriggerNameZennoVikApps and
      /// ItemNameZennoVikApps share the value "zennovik_apps", so the two can only be told apart by
      /// the field they are sent in.
      /// </summary>
      public const string PavilionName = "top";
      public const string EventNameSuspend = "suspend";
      public const string EventNameResume = "resume";
      public const string SceneNameSpalsh = "splash";
      public const string SceneNameMain = "main";
      public const string SceneNameMainMenu = "main_menu";
      public const string SceneNameMainMenuParent = "main_menu_parent";
      public const string SceneNameMainTenant = "main_tenant";
      public const string ItemNameZennoVikApps = "zennovik_apps";
      public const string ItemNamePavilionCenterBanner = "pavilion_center_banner";
      public const string ItemNamePavilionPickupIcon = "pavilion_pickup_icon";
      public const string ItemNameButtonMoveZennoVikAppBlocks = "button_move_zennovik_app_blocks";
      public const string ItemNameButtonMovePavilionBanners = "button_move_pavilion_banners";
      public const string ItemNameScrollMovePavilionBanners = "scroll_move_pavilion_banners";
      public const string ItemNameButtonInformationBanner = "button_information_banner";
      public const string ItemNameButtonMenu = "button_menu";
      public const string ItemNameButtonTenant = "button_tenant";
      public const string ItemNameButtonParent = "button_parent";
      public const string ItemNameButtonTerms = "button_terms";
      public const string ItemNameButtonInquiry = "button_inquiry";
      public const string TriggerNameAdvertiseTitle = "title";
      public const string TriggerNameQuitApplication = "quit_application";
      public const string TriggerNameTerms = "terms";
      public const string TriggerNameInquiry = "inquiry";
      public const string TriggerNameTenant = "tenant";
      public const string TriggerNameInformation = "information";
      public const string TriggerNameZennoVikApps = "zennovik_apps";
      public const string TriggerNameRecommendApp = "recommend_app";
    }

    /// <summary>
    /// Title, body and button text for the error dialog shown when startup data fails to load.
    /// </summary>
    public static class InitializeFailureMessage
    {
      public const string Title = "エラー";
      /// <summary>
      /// The three literals are concatenated at compile time into one constant. The embedded \n
      /// breaks split the body into three lines.
      /// </summary>
      public const string Body = "アプリ起動に必要なデータの\n" +
                                 "読み込みに失敗しました。\n" +
                                 "通信環境の良い場所で再度お試しください。";
      public const string ButtonPositive = "リトライ";
    }

    public static class QuitApplicationDialog
    {
      /// <summary>
      /// タイトル
      /// </summary>
      public const string Title = "かくにん";

      /// <summary>
      /// ボディ
      /// </summary>
      public const string Body = "ごっこランドをしゅうりょうする？";

      /// <summary>
      /// はい
      /// </summary>
      public const string Button_Label_Yes = "はい";
      /// <summary>
      /// いいえ
      /// </summary>
      public const string Button_Label_No = "いいえ";
    }
  }
}
