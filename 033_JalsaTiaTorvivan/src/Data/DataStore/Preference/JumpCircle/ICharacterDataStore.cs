/*
 * Contract for reading and saving the chosen JumpCircle character as a CharacterType value.
 */
using CAFU.Core.Data.DataStore;
using JalsaTia.Torvivan.Domain.Enumerates.JumpCircle;

namespace JalsaTia.Torvivan.Data.DataStore.Preference.JumpCircle
{
    public interface ICharacterDataStore : IDataStore
    {
        CharacterType GetCharacter();
        void SetCharacter(CharacterType characterType);
    }
}
