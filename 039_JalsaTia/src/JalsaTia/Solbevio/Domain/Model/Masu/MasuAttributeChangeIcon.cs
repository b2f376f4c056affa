/*
 * Attribute holding a read-only MasuIconType; MasuSprites.GetSprites turns such a value into a
 * sprite by its int index.
 */
using JalsaTia.Solbevio.Application.Enumerates;

namespace JalsaTia.Solbevio.Domain.Model.Masu
{
    public class MasuAttributeChangeIcon : IMasuAttribute
    {
        public MasuAttributeChangeIcon(MasuIconType masuIconType)
        {
            MasuIconType = masuIconType;
        }

        public MasuIconType MasuIconType { get; }
    }
}
