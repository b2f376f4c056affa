/*
 * Holds the selected jump-circle character type, which starts as Boy until
 * JumpCircleCharacterUseCase's factory overwrites it.
 */
using CAFU.Core.Domain.Model;
using JalsaTia.Torvivan.Domain.Enumerates.JumpCircle;

namespace JalsaTia.Torvivan.Domain.Model
{
    public class JumpCircleCharacterModel : IJumpCircleCharacterModel
    {
        public JumpCircleCharacterModel()
        {
            this.CharacterType = CharacterType.Boy;
        }

        public CharacterType CharacterType { get; set; }
    }
}
