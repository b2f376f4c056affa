/*
 * Saves the chosen JumpCircle character as a preference through PlayerPrefsUtils, using one shared
 * instance that is created on first access.
 */
using CAFU.Core.Data.DataStore;
using JalsaTia.Torvivan.Domain.Component;
using JalsaTia.Torvivan.Domain.Enumerates.JumpCircle;

namespace JalsaTia.Torvivan.Data.DataStore.Preference.JumpCircle
{
    public class CharacterDataStore : ICharacterDataStore
    {
        private const string KEY = "JumpCircle_Character";

        private static CharacterDataStore instance;

        public static CharacterDataStore Instance => instance ?? (instance = new CharacterDataStore());

        /// <summary>
        /// Returns Boy when nothing is stored yet or when the stored text does not parse as a
        /// CharacterType.
        /// </summary>
        public CharacterType GetCharacter() => PlayerPrefsUtils.GetEnum(KEY, CharacterType.Boy);

        public void SetCharacter(CharacterType characterType) => PlayerPrefsUtils.SetEnum(KEY, characterType);
    }
}
