/*
 * Rewinds the destination repository and then the game repository, each obtained through its
 * factory.
 */
using CAFU.Core.Domain.UseCase;
using JalsaTia.Evreto.Domain.Repository;

namespace JalsaTia.Evreto.Domain.UseCase
{
    public class InitializeUseCase : IInitializeUseCase
    {
        public class Factory : DefaultUseCaseFactory<InitializeUseCase>
        {
            protected override void Initialize(InitializeUseCase instance)
            {
                base.Initialize(instance);
            }
        }

        public void Rewind()
        {
            // Each repository comes from a new factory call and has Rewind called on it right
            // away.
            new DestinationRepository.Factory().Create().Rewind();

            new GameRepository.Factory().Create().Rewind();
        }
    }
}
