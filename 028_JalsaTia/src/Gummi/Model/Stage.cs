/*
 * Models one stage on a grid of COUNT_ROW by COUNT_COLUMN cells, indexed as [X, Y]. The JSON
 * stores start_positions and finish_positions as lists. After loading, OnAfterDeserialize turns
 * them into the CorrectAnswer array and a working GummiList, and before saving, OnBeforeSerialize
 * builds the lists again from those two. Play moves gummis in GummiList, IsCorrectAll compares it
 * cell by cell with CorrectAnswer, and ResetGummiList restores the start layout. Cleared and
 * StarCount are the progress values that OverWrite carries over from a cached copy.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace JalsaTia.Gummi.Model
{
  /// <summary>
  /// ステージ情報
  /// </summary>
  [Serializable]
  public class Stage: ISerializationCallbackReceiver
  {
    #region 定数

    /// <summary>
    /// グミを陳列する行数
    /// </summary>
    public const int COUNT_ROW = 3;

    /// <summary>
    /// グミを陳列する列数
    /// </summary>
    public const int COUNT_COLUMN = 4;

    #endregion


    #region フィールド

    /// <summary>
    /// シリアライズされた値を格納するフィールド(パッケージ内のステージに割り振られているID)
    /// </summary>
    [SerializeField]
    private int id;

    /// <summary>
    /// シリアライズされた値を格納するフィールド(ウェーブ番号)
    /// </summary>
    [SerializeField]
    private int wave;

    /// <summary>
    /// シリアライズされた値を格納するフィールド(ステージ名)
    /// </summary>
    [SerializeField]
    private string name;

    /// <summary>
    /// シリアライズされた値を格納するフィールド(最高移動数)
    /// </summary>
    [SerializeField]
    private int best_move_count;

    /// <summary>
    /// シリアライズされた値を格納するフィールド(ステージのクリア済みフラグ)
    /// </summary>
    [SerializeField]
    private bool cleared;

    /// <summary>
    /// シリアライズされた値を格納するフィールド(スター取得数)
    /// </summary>
    [SerializeField]
    private int starCount;

    // クリア条件の配列
    private string[,] correctAnswer;

    // 陳列しているグミ一覧（シリアライズ時にstart_positionsに抽出する）
    private List<Gummi> gummiList;

    // 陳列するグミの初期配置
    [SerializeField]
    private List<Gummi> start_positions;

    // クリア条件の配列
    [SerializeField]
    private List<Gummi> finish_positions;

    #endregion

    #region プロパティ

    public int Id
    {
      get { return this.id; }
      set { this.id = value; }
    }

    public int Wave
    {
      get { return this.wave; }
      set { this.wave = value; }
    }

    public string Name
    {
      get { return this.name; }
      set { this.name = value; }
    }

    public int BestMovesCount
    {
      get { return this.best_move_count; }
      set { this.best_move_count = value; }
    }

    public bool Cleared
    {
      get { return this.cleared; }
      set { this.cleared = value; }
    }

    public int StarCount
    {
      get { return this.starCount; }
      set { this.starCount = value; }
    }

    public string[,] CorrectAnswer
    {
      get
      {
        if (this.correctAnswer == null)
        {
          // Created on first read as an empty 3×4 array, so a stage that was never deserialized
          // reports every cell as empty.
          this.correctAnswer = new string[Stage.COUNT_ROW, Stage.COUNT_COLUMN];
        }
        return this.correctAnswer;
      }
      set
      {
        this.correctAnswer = value;
      }
    }

    public List<Gummi> GummiList
    {
      get
      {
        if (this.gummiList == null)
        {
          this.gummiList = new List<Gummi>();
        }
        return this.gummiList;
      }
      set
      {
        this.gummiList = value;
      }
    }

    public List<Gummi> StartPositions
    {
      get { return this.start_positions; }
      set { this.start_positions = value; }
    }

    public List<Gummi> FinishPositions
    {
      get { return this.finish_positions; }
      set { this.finish_positions = value; }
    }
    #endregion

    #region メソッド

    /// <summary>
    /// クリアしているかどうか
    /// </summary>
    /// <returns></returns>
    public bool IsCorrectAll()
    {
      // Checks all 12 cells. A cell passes when both sides are empty or the gummi's code equals
      // the answer, and the first mismatch returns false. Example: a red gummi where the answer is
      // blank fails, and so does an empty cell whose answer is red.
      for (var row = 0; row < COUNT_ROW; row++)
      {
        for (var column = 0; column < COUNT_COLUMN; column++)
        {
          var gummi = GetGummi(row, column);
          var correctFlavorCode = CorrectAnswer[row, column];

          // グミがなく、正解も空の場合はOkとする
          if (gummi == null && string.IsNullOrEmpty(correctFlavorCode))
            continue;

          if (gummi == null || correctFlavorCode != gummi.FlavorCode)
            return false;
        }
      }
      return true;
    }

    /// <summary>
    /// グミがあるかどうか
    /// </summary>
    /// <param name="row"></param>
    /// <param name="column"></param>
    /// <param name="checkFlavor"></param>
    /// <returns></returns>
    public bool HasGummi(int row, int column, bool checkFlavor = false)
    {
      // && binds tighter than ||, so with checkFlavor the cell also needs a flavor that is neither
      // empty nor "-"; without it, any gummi counts.
      return GetGummi(row, column) != null &&
             (!checkFlavor || !string.IsNullOrEmpty(GetGummi(row, column).FlavorCode) && GetGummi(row, column).FlavorCode != "-");
    }

    /// <summary>
    /// 指定した位置のグミを返す
    /// </summary>
    /// <param name="row"></param>
    /// <param name="column"></param>
    /// <returns></returns>
    public Gummi GetGummi(int row, int column)
    {
      // Returns the first gummi whose X equals row and whose Y equals column, or null when that
      // cell is empty.
      return GummiList.Find(gummi => gummi.X == row && gummi.Y == column);
    }

    /// <summary>
    /// 移動中のグミなど、移動が発生したグミをstart_positionsの配置情報に戻す
    /// </summary>
    public void ResetGummiList()
    {
      // Replaces the list rather than clearing it, so code holding the previous list keeps the old
      // positions; each entry is a clone, so moves never alter start_positions.
      GummiList = new List<Gummi>();
      foreach (var startGummi in start_positions)
      {
        GummiList.Add((Gummi)startGummi.Clone());
      }
    }
    #endregion


    #region ISerializationCallbackReceiver実装

    /// <summary>
    /// シリアライズ前の呼び出し
    /// </summary>
    public void OnBeforeSerialize()
    {
      // Both lists are rebuilt on every serialize, so the saved start layout is whatever GummiList
      // holds at that moment, not the layout that was last loaded.
      this.start_positions = new List<Gummi>();
      this.finish_positions = new List<Gummi>();

      for (int row = 0; row < COUNT_ROW; row++)
      {
        for (int column = 0; column < COUNT_COLUMN; column++)
        {
          // Only flavored gummis inside the grid are written; a gummi outside the 3×4 range, or
          // one with "-", is dropped. Example: a red gummi at X=1, Y=2 becomes the entry {red, 1,
          // 2}.
          if (this.HasGummi(row, column, checkFlavor: true))
          {
            this.start_positions.Add(new Gummi
            {
              FlavorCode = this.GetGummi(row, column).FlavorCode,
              X = row,
              Y = column
            });
          }

          // Answer cells that are empty or hold EMPTY_FLAVOR are left out of finish_positions.
          if (!string.IsNullOrEmpty(this.CorrectAnswer[row, column]) 
            && this.CorrectAnswer[row, column] != FlavorList.EMPTY_FLAVOR)
          {
            this.finish_positions.Add(new Gummi
            {
              FlavorCode = this.CorrectAnswer[row, column],
              X = row,
              Y = column
            });
          }
        }
      }
    }

    /// <summary>
    /// デシリアライズ後の呼び出し
    /// </summary>
    public void OnAfterDeserialize()
    {
      // ステージをロードするたびにcorrectAnswerとgummiListを更新する
      this.correctAnswer = new string[COUNT_ROW, COUNT_COLUMN];
      this.gummiList = new List<Gummi>();
      foreach (var gummi in this.finish_positions)
      {
        // Writes each finish entry into its [X, Y] cell. Coordinates outside the 3×4 array throw
        // IndexOutOfRangeException, and a later entry for the same cell replaces an earlier one.
        this.correctAnswer[gummi.X, gummi.Y] = gummi.FlavorCode;
      }
      foreach (var gummi in this.start_positions)
      {
        // オブジェクト間の相互関係を持たないため、ディープコピーでなくてよい
        this.gummiList.Add((Gummi)gummi.Clone());
      }
    }
    #endregion

    public void OverWrite(Stage stage)
    {
      // Carries over only the progress values from a cached stage; the layout and the answers stay
      // as they were.
      this.Cleared = stage.Cleared;
      this.StarCount = stage.StarCount;
    }
  }
}
