/*
 * Carries a single read-only flag, taken at construction, saying whether the tutorial has been
 * watched.
 */
using CAFU.Core.Domain.Model;

namespace JalsaTia.Elnotra.Domain.Model
{
    public class TutorialModel : ITutorialModel
    {
        public TutorialModel(bool watchedTutorial)
        {
            WatchedTutorial = watchedTutorial;
        }

        public bool WatchedTutorial { get; }
    }
}
