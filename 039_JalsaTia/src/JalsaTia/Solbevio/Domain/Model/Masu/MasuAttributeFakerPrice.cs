/*
 * Holds a read-only Price, set once from the constructor argument.
 */
namespace JalsaTia.Solbevio.Domain.Model.Masu
{
    public class MasuAttributeFakerPrice : IMasuAttribute
    {
        public MasuAttributeFakerPrice(int price)
        {
            Price = price;
        }

        public int Price { get; }
    }
}
