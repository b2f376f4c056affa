/*
 * Manages which jump-circle character is selected. The Factory creates the repository, then a
 * model, and copies the stored character into that model, so the queries read the model and not
 * the store. SetNextCharacter writes the toggled type only to the repository and does not update
 * the model, so IsCharacterBoy and IsCharacterGirl keep reporting the value loaded when the
 * instance was created.
 */
using CAFU.Core.Domain.Model;
using CAFU.Core.Domain.UseCase;
using CAFU.Core.Utility;
using JalsaTia.Torvivan.Domain.Enumerates.JumpCircle;
using JalsaTia.Torvivan.Domain.Model;
using JalsaTia.Torvivan.Domain.Repository;

namespace JalsaTia.Torvivan.Domain.UseCase
{
    public class JumpCircleCharacterUseCase : ISingletonUseCase
    {
        JumpCircleCharacterModel JumpCircleCharacterModel
        {
            get;
            set;
        }

        JumpCircleCharacterRepository JumpCircleCharacterRepository
        {
            get;
            set;
        }

        public void SetNextCharacter()
        {
            var currentCharacterType = GetCharacter();
            // Boy maps to Girl, and every other value, Girl included, maps to Boy.
            var nextCharacterType = (currentCharacterType == CharacterType.Boy) ? CharacterType.Girl : CharacterType.Boy;
            this.JumpCircleCharacterRepository.SetCharacter(nextCharacterType);
        }

        CharacterType GetCharacter()
        {
            return this.JumpCircleCharacterModel.CharacterType;
        }

        public bool IsCharacterBoy()
        {
            return GetCharacter() == CharacterType.Boy;
        }

        public bool IsCharacterGirl()
        {
            return GetCharacter() == CharacterType.Girl;
        }

        public class Factory : DefaultUseCaseFactory<JumpCircleCharacterUseCase>
        {
            protected override void Initialize(JumpCircleCharacterUseCase instance)
            {
                base.Initialize(instance);
                instance.JumpCircleCharacterRepository = new JumpCircleCharacterRepository.Factory().Create();
                instance.JumpCircleCharacterModel = new DefaultModelFactory<JumpCircleCharacterModel>().Create();
                // Must run after the repository is created on the line above, because it reads the
                // stored character through that repository.
                instance.JumpCircleCharacterModel.CharacterType = instance.JumpCircleCharacterRepository.GetCharacterEntity().CharacterType;
            }
        }
    }
}
