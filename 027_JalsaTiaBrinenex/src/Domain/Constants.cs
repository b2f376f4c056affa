/*
 * Shared numeric and path constants. PATH_PLAY_COUNT is a relative path that PlayCountDataStore
 * joins to persistentDataPath.
 */
using System.IO;

namespace JalsaTia.Brinenex.Domain
{
  public static class Constants
  {
    public const int VOICE_RECORD_DURATION = 3;
    public const int NUMBER_COUNT_FOR_ONE_BOX = 5;
    public const int BOX_COUNT_FOR_ONE_PAGE = 4;
    public const int PLAY_GOOD_VOICE_PERCENTAGE = 25;

    public const string EXTERNAL_LINK_URL = "http://www.learning-support.example/support/";

    /// <summary>
    /// Declared static rather than const because Path.Combine has to run when the type is
    /// initialized.
    /// </summary>
    public static string PATH_PLAY_COUNT = Path.Combine( "BRINENEX", "PlayCount.json" );
  }
}
