/*
 * Reads and records whether the jump-circle tutorial has been watched, through a repository the
 * factory creates. WatchTutorial writes only while the flag is still unset, so calls after the
 * first leave the repository untouched.
 */
using CAFU.Core.Domain.Model;
using CAFU.Core.Domain.UseCase;
using CAFU.Core.Utility;
using JalsaTia.Torvivan.Domain.Enumerates.JumpCircle;
using JalsaTia.Torvivan.Domain.Model;
using JalsaTia.Torvivan.Domain.Repository;

namespace JalsaTia.Torvivan.Domain.UseCase
{
    public class JumpCircleTutorialUseCase : IUseCase
    {
        JumpCircleTutorialRepository JumpCircleTutorialRepository { get; set; }

        public class Factory : DefaultUseCaseFactory<JumpCircleTutorialUseCase>
        {
            protected override void Initialize(JumpCircleTutorialUseCase instance)
            {
                base.Initialize(instance);
                instance.JumpCircleTutorialRepository = (new JumpCircleTutorialRepository.Factory()).Create();
            }
        }

        public bool GetWatchedTutorial()
        {
            // Each call reads the flag from the repository again instead of caching it.
            return JumpCircleTutorialRepository.GetTutorialEntity().WatchedTutorial;
        }

        public void WatchTutorial()
        {
            if (!GetWatchedTutorial())
            {
                JumpCircleTutorialRepository.WatchTutorial();
            }
        }
    }
}
