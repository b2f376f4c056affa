/*
 * Counts how many times the introduction has been played, stored as a point value in a key-value
 * repository at a fixed path. The count is loaded once at creation, HasBeenPlayed reads it, and
 * Play raises it by one and saves it.
 */
using CAFU.Core.Domain.UseCase;
using CAFU.KeyValueStore.Domain.Repository;
using CAFU.Point.Domain.UseCase;
using JalsaTia.Torralia.Application;

namespace JalsaTia.Torralia.Domain.UseCase
{
    public class IntroductionUseCase : IIntroductionUseCase
    {
        /// <summary>
        /// Any count above zero means played. A fresh store gives false until Play runs.
        /// </summary>
        public bool HasBeenPlayed => PlayCountUseCase.Point > 0;

        /// <summary>
        /// This is evaluated on every access, but KeyValueUseCase caches one repository per path,
        /// so repeated reads return the same repository.
        /// </summary>
        private IKeyValueRepository KeyValueRepository => KeyValueUseCase.KeyValueRepository(Constants.PATH_TO_REPOSITORY);
        private IKeyValueUseCase KeyValueUseCase { get; set; }
        private IPointUseCase PlayCountUseCase { get; set; }

        private void Initialize()
        {
            PlayCountUseCase.Load();
        }
        
        public void Play()
        {
            PlayCountUseCase.Point += 1;
            PlayCountUseCase.Save();
        }

        public class Factory : DefaultUseCaseFactory<IntroductionUseCase>
        {
            protected override void Initialize(IntroductionUseCase instance)
            {
                base.Initialize(instance);
                instance.KeyValueUseCase = new KeyValueUseCase.Factory().Create();
                // KeyValueUseCase must be assigned on the line above, because reading
                // KeyValueRepository here goes through it.
                instance.PlayCountUseCase = new PointUseCase.Factory().Create(instance.KeyValueRepository, Constants.KEY_TO_PLAY_INTRODUCTION_COUNT);
                instance.Initialize();
            }
        }
    }
}
