/*
 * Maps the game type held by the game repository to the fully qualified scene name for that game.
 */
using CAFU.Core.Domain.UseCase;
using CAFU.Core.Utility;
using JalsaTia.Evreto.Application.Enumerate;
using JalsaTia.Evreto.Domain.Repository;

namespace JalsaTia.Evreto.Domain.UseCase
{
    public class SampleGameUseCase
        : ISampleGameUseCase
    {
        private GameRepository GameRepositoty { get; set; }
        
        public string GetSceneName()
        {
            // Only Luggage, Handling and Cleaning have scenes here. Any other GameType value
            // leaves the switch and returns null, so callers must handle null.
            switch (GameRepositoty.GameType)
            {
                case GameType.Luggage:
                    return SceneName.Luggage.GetFullQualifiedSceneName();
                case GameType.Handling:
                    return SceneName.Handling.GetFullQualifiedSceneName();
                case GameType.Cleaning:
                    return SceneName.Cleaning.GetFullQualifiedSceneName();
            }

            return null;
        }
        
        public class Factory : DefaultUseCaseFactory<SampleGameUseCase>
        {
            protected override void Initialize(SampleGameUseCase instance)
            {
                // GameType is read from this repository on every GetSceneName call, not copied at
                // construction.
                instance.GameRepositoty = new GameRepository.Factory().Create();
            }
        }
    }
}
