/*
 * Holds a read-only ItemId, set once from the constructor argument.
 */
namespace JalsaTia.Solbevio.Domain.Model.Masu
{
    public class MasuAttributeItem : IMasuAttribute
    {
        public MasuAttributeItem(int itemId)
        {
            ItemId = itemId;
        }

        public int ItemId { get; }
    }
}
