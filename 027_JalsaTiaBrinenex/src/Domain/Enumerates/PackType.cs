/*
 * Lists the six word packs; WordType groups its words in this same order.
 */
namespace JalsaTia.Brinenex.Domain.Enumerates
{
    /// <summary>
    /// パックの種類
    /// </summary>
    public enum PackType
    {
        Animals1,
        Clothing,
        Colors,
        Fruits,
        Vegetables,
        Vehicles,
    }
}
