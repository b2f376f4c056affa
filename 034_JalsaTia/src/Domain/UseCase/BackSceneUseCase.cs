/*
 * Holds one flag, BackTitleScene, which starts true and can be changed by any holder of the use
 * case; its factory adds nothing beyond the default set-up.
 */
using CAFU.Core.Domain.UseCase;
using CAFU.Core.Utility;

namespace Domain.UseCase
{
    public class BackSceneUseCase : IBackSceneUseCase
    {
        public class Factory : DefaultUseCaseFactory<BackSceneUseCase>
        {
            protected override void Initialize (BackSceneUseCase instance)
            {
                base.Initialize (instance);
            }
        }
        
        public bool BackTitleScene { get; set; } = true;
    }
}
