/*
 * A single shared list of flavor code strings. Load fills it with a fixed set of eleven codes that
 * ends with EMPTY_FLAVOR, and FindIndex maps a code to its position.
 */
namespace JalsaTia.Gummi.Model
{
  using System;
  using System.Collections.Generic;
  using System.Linq;

  /// <summary>
  /// グミの味のリスト
  /// </summary>
  [Serializable]
  public class FlavorList : List<string>
  {
    /// <summary>
    /// Marks a cell with no flavor; Stage leaves cells holding it out of the positions it writes.
    /// </summary>
    public const string EMPTY_FLAVOR = "-";

    #region Property

    private static FlavorList instance;

    public static FlavorList Instance
    {
      get
      {
        if (instance == null)
        {
          instance = new FlavorList();
        }
        return instance;
      }

      set { instance = value; }
    }

    /// <summary>
    /// 指定した味のリスト内の位置を返す
    /// </summary>
    /// <returns>見つかった味のインデックス。見つからなければ-1</returns>
    public int FindIndex(string seed)
    {
      // Returns the number of codes before the first match, so "brown" gives 1; returns -1 when no
      // code matches.
      return this.All(flavorCode => flavorCode != seed)
        ? -1
        : this.TakeWhile(flavorCode => flavorCode != seed).Count();
    }

    #endregion

    public void Load()
    {
      // Clearing first keeps repeated calls from duplicating entries.
      this.Clear();

      AddRange(new[]
      {
        "blue",
        "brown",
        "daimond",
        "green",
        "orange",
        "pink",
        "purple",
        "red",
        "vanilla",
        "yellow",
        EMPTY_FLAVOR
      });
    }
  }
}
