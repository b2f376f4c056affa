/*
 * Holds an array of item ids, kept by reference without copying.
 */
namespace JalsaTia.Solbevio.Domain.Model.Masu
{
    public class MasuAttributeConditionItem : IMasuAttribute
    {
        public int[] ItemIds;

        public MasuAttributeConditionItem(int[] itemIds)
        {
            ItemIds = itemIds;
        }
    }
}
