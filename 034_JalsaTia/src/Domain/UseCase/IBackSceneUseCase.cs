/*
 * A singleton use case that holds one settable flag, BackTitleScene.
 */
using CAFU.Core.Domain.UseCase;
using CAFU.Core.Utility;

namespace Domain.UseCase
{
    public interface IBackSceneUseCase : ISingletonUseCase, ISingleton
    {
        bool BackTitleScene { get; set; }
    }
}
