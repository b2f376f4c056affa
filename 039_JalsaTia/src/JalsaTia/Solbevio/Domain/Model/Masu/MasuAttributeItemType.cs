/*
 * Holds a read-only ItemType; ItemTypeVoiceModel keys voice clips by the same enum value.
 */
using JalsaTia.Solbevio.Application.Enumerates;

namespace JalsaTia.Solbevio.Domain.Model.Masu
{
    public class MasuAttributeItemType : IMasuAttribute
    {
        public MasuAttributeItemType(ItemType itemType)
        {
            ItemType = itemType;
        }

        public ItemType ItemType { get; }
    }
}
