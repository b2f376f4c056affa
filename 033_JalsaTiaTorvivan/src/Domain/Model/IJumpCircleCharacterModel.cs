/*
 * Model contract that holds the current JumpCircle character, which can be both read and written.
 */
using CAFU.Core.Domain.Model;
using JalsaTia.Torvivan.Domain.Enumerates.JumpCircle;

namespace JalsaTia.Torvivan.Domain.Model
{
    public interface IJumpCircleCharacterModel : IModel
    {
        CharacterType CharacterType { get; set; }
    }
}
