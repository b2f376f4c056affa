using System.Linq;
using JalsaTia.Common.FirebaseAnalytics.Utility;

namespace JalsaTia.Torvivan.Utility
{
    /// <summary>
    /// Analytics wrapper for this pavilion. Every event built here carries the "torvivan" pavilion
    /// name.
    /// </summary>
    public class FirebaseAnalytics : FirebaseAnalytics<FirebaseAnalytics>
    {
        protected override string PavilionName { get; } = "torvivan";
        
        public string GetPavilionName() => PavilionName;
        
        /// <summary>
        /// The pavilion and scene parameters always come first, followed by any caller parameters
        /// in the order given.
        /// </summary>
        public void LogEventTutorial<TSceneName>(TSceneName sceneName,
            params Parameter[] parameters)
            => LogEvent("tutorial",
                new Parameter[] { new ParameterPavilion(PavilionName), new ParameterScene<TSceneName>(sceneName) }
                    .Concat(parameters)
                    .ToArray());
    }
}
