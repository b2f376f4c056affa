using JalsaTia.Brinenex.Domain.Enumerates;

namespace JalsaTia.Brinenex.Domain.Enumerates
{
  public static class SceneNameExtension
  {
    private const string SCENE_NAME_PREFIX = "Brinenex";


    /// <summary>
    /// For example SceneName.Title becomes "Brinenex_Title", so scene files need names that match
    /// this form.
    /// </summary>
    public static string GetFullQualifiedSceneName( this SceneName sceneName )
    {
      return string.Format( "{0}_{1}", SCENE_NAME_PREFIX, sceneName.ToString() );
    }
  }
}
