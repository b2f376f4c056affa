namespace UnityModule.ContextManagement
{
    /// <summary>
    /// A project (pavilion) the app can switch to: its name and the prefix of its scene names.
    /// </summary>
    public interface IProjectContext
    {
        string Name { get; }

        string SceneNamePrefix { get; }
    }

    /// <summary>
    /// Holds the project currently open, so shared screens know whose scenes and bundles to use.
    /// </summary>
    public static class ContextManager
    {
        public static IProjectContext CurrentProject { get; set; }
    }

    public static class ProjectContextExtension
    {
        /// <summary>
        /// Throws InvalidCastException when the context is not a T.
        /// </summary>
        public static T As<T>(this IProjectContext context) where T : IProjectContext => (T)context;
    }
}
