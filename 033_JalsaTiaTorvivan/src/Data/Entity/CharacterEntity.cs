/*
 * Holds a single JumpCircle CharacterType. The value is fixed by the constructor and exposed
 * through a getter with no setter, so it cannot change later.
 */
using CAFU.Core.Data.Entity;
using JalsaTia.Torvivan.Domain.Enumerates.JumpCircle;

namespace JalsaTia.Torvivan.Data.Entity
{
    /// <summary>
    /// キャラクターエンティティ.
    /// </summary>
    public class CharacterEntity : ICharacterEntity
    {
        public CharacterEntity(CharacterType characterType)
        {
            CharacterType = characterType;
        }

        /// <summary>
        /// キャラクタータイプ.
        /// </summary>
        public CharacterType CharacterType { get; }
    }
}
