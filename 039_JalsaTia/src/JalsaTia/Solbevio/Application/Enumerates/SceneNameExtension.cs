/*
 * Builds a full scene name by putting the current project's scene-name prefix in front of the enum
 * member's name.
 */
using UnityModule.ContextManagement;

namespace JalsaTia.Solbevio.Application.Enumerates
{
    public static class SceneNameExtension
    {
        public static string ToFullQualifiedName(this SceneName sceneName)
        {
            var prefix = ContextManager.CurrentProject.SceneNamePrefix;
            var shortName = sceneName.ToString();

            return string.Format("{0}{1}", prefix, shortName);
        }
    }
}
