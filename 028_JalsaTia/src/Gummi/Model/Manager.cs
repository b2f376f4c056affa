/*
 * A lazily created shared holder for the loaded Game, the pack being played, a move count and two
 * tutorial flags. Model.Game assigns Game when loading finishes, and Manager.Game reads
 * SelectedPackage for analytics and saving.
 */
namespace JalsaTia.Gummi.Model
{
  /// <summary>
  /// シーンをまたいで使われる情報を持つシングルトンクラス
  /// </summary>
  public class Manager
  {
    #region Field

    private Game game;

    #endregion

    #region Member

    private static Manager instance;

    public static Manager Instance
    {
      get
      {
        if (instance == null)
        {
          instance = new Manager();
        }
        return instance;
      }
    }

    public Game Game
    {
      get { return this.game; }
      set { this.game = value; }
    }

    /// <summary>
    /// 現在遊んでいるパッケージ
    /// </summary>
    public Pack SelectedPackage { get; set; }

    /// <summary>
    /// 移動数
    /// </summary>
    public int MovedCount { get; set; }

    /// <summary>
    /// チュートリアル1を表示するかどうか
    /// </summary>
    public bool ShowTutorial_01 { get; set; }

    /// <summary>
    /// チュートリアル2を表示するかどうか
    /// </summary>
    public bool ShowTutorial_02 { get; set; }

    #endregion

    #region Method

    public void Initialize()
    {
      // Sets the selection to null and the count and tutorial flags to their zero values; Game is
      // left as it is, so loaded data survives.
      SelectedPackage = default(Pack);
      MovedCount = 0;
      ShowTutorial_01 = false;
      ShowTutorial_02 = false;
    }

    #endregion
  }
}
