/*
 * One package of stages as read from JSON, with snake_case serialized fields behind typed
 * properties. The string codes level_code and game_group_code are translated in both directions
 * through two fixed dictionaries into LevelCode and PackageType. Model.Game merges cached and
 * server packs through OverWrite, which carries over only the two visibility flags.
 */
namespace JalsaTia.Gummi.Model
{
  using System;
  using System.Collections.Generic;
  using System.Linq;
  using UnityEngine;

  /// <summary>
  /// パッケージ情報
  /// </summary>
  [Serializable]
  public class Pack
  {
    /// <summary>
    /// シリアライズされた値を格納するフィールド(ID)
    /// </summary>
    [SerializeField]
    private int id;

    /// <summary>
    /// シリアライズされた値を格納するフィールド(名前)
    /// </summary>
    [SerializeField]
    private string name;

    /// <summary>
    /// シリアライズされた値を格納するフィールド(必要なクライアントのバージョン情報)
    /// </summary>
    [SerializeField]
    private string require_version;

    /// <summary>
    /// レベルコードのディクショナリ
    /// </summary>
    private static readonly Dictionary<string, LevelCode> LEVEL_CODES = new Dictionary<string, LevelCode>
    {
      { "easy", LevelCode.Easy },
      { "normal", LevelCode.Normal },
      { "hard", LevelCode.Hard },
      { "very_hard", LevelCode.VeryHard }
    };

    /// <summary>
    /// シリアライズされた値を格納するフィールド(レベルコード)
    /// </summary>
    [SerializeField]
    private string level_code;

    /// <summary>
    /// パッケージ種別のディクショナリ
    /// </summary>
    private static readonly Dictionary<string, PackageType> PACKAGE_TYPES =
        new Dictionary<string, PackageType>()
        {
          { "apple_mix", PackageType.Applemix },
          { "berry_mix", PackageType.Berrymix },
          { "cola_float", PackageType.Colafloat },
          { "cream_soda", PackageType.Creamsoda },
          { "fruits_salad", PackageType.Fruitssalad },
          { "triple_grape", PackageType.Grapemix },
          { "shaved_ice", PackageType.Icecrash },
          { "jewel_box", PackageType.Jewelbox },
          { "juicy_fruits", PackageType.Juicyfruits },
          { "orange_mix", PackageType.Orangemix },
          { "peach_mix", PackageType.Peachmix },
          { "summer_sweets", PackageType.Summersweets },
          { "tropical_fruits", PackageType.Tropicalfruits },
          { "tutorial", PackageType.Tutorial }
        };

    /// <summary>
    /// シリアライズされた値を格納するフィールド(パッケージ種別のコード)
    /// </summary>
    [SerializeField]
    private string game_group_code;

    /// <summary>
    /// シリアライズされた値を格納するフィールド(公開済みかどうか)
    /// </summary>
    [SerializeField]
    private bool shown;

    /// <summary>
    /// シリアライズされた値を格納するフィールド(New バッジを隠すか)
    /// </summary>
    [SerializeField]
    private bool hide_new_badge = true;

    /// <summary>
    /// シリアライズされた値を格納するフィールド(ステージ情報のリスト)
    /// </summary>
    [SerializeField]
    private List<Stage> games;

    public int Id
    {
      get { return this.id; }
      set { this.id = value; }
    }

    public string Name
    {
      get { return this.name; }
      set { this.name = value; }
    }

    public string RequireVersion
    {
      get { return this.require_version; }
      set { this.require_version = value; }
    }

    /// <summary>
    /// RequireVersion を Version 型に修正したもの。バージョン判定に使う
    /// </summary>
    public Version RequireVersionNumber
    {
      // Removes "v" and reads the parts as numbers, so "v1.10.0" becomes 1.10.0 and comes after
      // 1.9.0.
      get { return new Version(this.require_version.Replace("v", string.Empty)); }
    }

    /// <summary>
    /// The getter throws KeyNotFoundException for a code that is not in the table. The setter finds
    /// the key by value and throws InvalidOperationException when the value has no entry. Example:
    /// setting LevelCode.VeryHard stores "very_hard".
    /// </summary>
    public LevelCode LevelCode
    {
      get { return LEVEL_CODES[level_code]; }
      set { this.level_code = LEVEL_CODES.First(x => x.Value == value).Key; }
    }

    public PackageType PackageType
    {
      // Uses the same two-way lookup as LevelCode. Several keys differ from their enum names:
      // "shaved_ice" reads as PackageType.Icecrash and "triple_grape" as PackageType.Grapemix.
      get { return PACKAGE_TYPES[game_group_code]; }
      set { this.game_group_code = PACKAGE_TYPES.First(x => x.Value == value).Key; }
    }

    public bool Shown
    {
      get { return this.shown; }
      set { this.shown = value; }
    }

    /// <summary>
    /// hide_new_badge starts as true, so the badge stays hidden unless something clears it, as
    /// Model.Game does for an unshown last pack.
    /// </summary>
    public bool HideNewBadge
    {
      get { return this.hide_new_badge; }
      set { this.hide_new_badge = value; }
    }

    public List<Stage> StageList
    {
      get { return this.games; }
      set { this.games = value; }
    }

    public int GetTotalStarCount()
    {
      // Adds up StarCount over every stage; the result is zero for an empty list.
      return this.StageList.Sum(x => x.StarCount);
    }

    public void OverWrite(Pack pack)
    {
      // Only Shown and HideNewBadge are copied; the Id, name, version, codes and stages keep this
      // pack's values.
      this.Shown = pack.Shown;
      this.HideNewBadge = pack.HideNewBadge;
    }
  }
}
