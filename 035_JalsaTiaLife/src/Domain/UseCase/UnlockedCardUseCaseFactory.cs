/*
 * Builds UnlockedCardUseCase after the base factory setup.
 */
using CAFU.Core.Domain.UseCase;

namespace JalsaTia.Life.Domain.UseCase
{
    public partial class UnlockedCardUseCase
    {
        public new class Factory : DefaultUseCaseFactory<UnlockedCardUseCase>
        {
            protected override void Initialize(UnlockedCardUseCase instance)
            {
                base.Initialize(instance);

                // Runs the use case's empty Initialize.
                instance.Initialize();
            }
        }
    }
}
