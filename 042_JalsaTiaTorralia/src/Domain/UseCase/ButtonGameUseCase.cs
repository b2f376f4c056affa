/*
 * Looks up the menu record that matches a game level and difficulty, and turns it into a button
 * game model with a translator. The factory supplies both the repository and the translator before
 * any lookup runs.
 */
using System.Linq;
using CAFU.Core.Domain.Translator;
using CAFU.Core.Domain.UseCase;
using CAFU.Generics.Domain.Repository;
using JalsaTia.Torralia.Application.Enumerate;
using JalsaTia.Torralia.Data.Entity;
using JalsaTia.Torralia.Domain.Model;
using JalsaTia.Torralia.Domain.Translator;

namespace JalsaTia.Torralia.Domain.UseCase
{
    public class ButtonGameUseCase : IButtonGameUseCase
    {
        private IGenericRepository<ButtonMenuGameEntityList> ButtonGameMenuEntityListRepository { get; set; }
        private IButtonMenuGameModelTranslator Translator { get; set; }

        private void Initialize()
        {
        }

        public IButtonGameModel GetButtonMenuGameModel(GameLevel gameLevel, int difficultyLevel)
        {
            // First takes the first record whose level and difficulty both match. If none matches
            // it throws InvalidOperationException, so every level and difficulty pair requested
            // needs a record.
            var entity = ButtonGameMenuEntityListRepository.GetEntity().List.First(menuEntity =>
            {
                return menuEntity.GameLevel == gameLevel && menuEntity.DifficultyLevel == difficultyLevel;
            });
            return Translator.Translate(entity);
        }

        public class Factory : DefaultUseCaseFactory<ButtonGameUseCase>
        {
            protected override void Initialize(ButtonGameUseCase instance)
            {
                base.Initialize(instance);
                instance.ButtonGameMenuEntityListRepository = new GenericRepository<ButtonMenuGameEntityList>.Factory().Create();
                // The translator comes from the default factory, so the model's shape is decided
                // entirely by ButtonMenuGameModelTranslator.
                instance.Translator = new DefaultTranslatorFactory<ButtonMenuGameModelTranslator>().Create();
                instance.Initialize();
            }
        }
    }
}
