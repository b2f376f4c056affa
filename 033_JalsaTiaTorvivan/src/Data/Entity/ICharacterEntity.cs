/*
 * Entity contract that exposes a single JumpCircle CharacterType value.
 */
using CAFU.Core.Data.Entity;
using JalsaTia.Torvivan.Domain.Enumerates.JumpCircle;

namespace JalsaTia.Torvivan.Data.Entity
{
    public interface ICharacterEntity : IEntity
    {
        CharacterType CharacterType { get; }
    }
}
