using UnityModule.AssetBundleManagement;

namespace JalsaTia.Common.Projects.Data.Entity
{
    /// <summary>
    /// One project's context: its name, the prefix of its scene names and the scene it opens with.
    /// The asset bundle URL resolvers are set by the pavilion loader before a download.
    /// </summary>
    public class ProjectContextEntity : IDownloadableProjectContext
    {
        public ProjectContextEntity(string name, string sceneNamePrefix, string initialSceneName)
        {
            Name = name;
            SceneNamePrefix = sceneNamePrefix;
            InitialSceneName = initialSceneName;
        }

        public string Name { get; }

        public string SceneNamePrefix { get; }

        public string InitialSceneName { get; }

        public IURLResolver AssetBundleURLResolver { get; set; }

        public IURLResolver AssetBundleURLResolverSingleManifest { get; set; }
    }
}
