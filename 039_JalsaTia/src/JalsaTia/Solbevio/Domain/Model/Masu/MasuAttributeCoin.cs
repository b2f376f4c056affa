/*
 * Holds a read-only coin Count, set once from the constructor argument.
 */
namespace JalsaTia.Solbevio.Domain.Model.Masu
{
    public class MasuAttributeCoin : IMasuAttribute
    {
        public MasuAttributeCoin(int coin)
        {
            Count = coin;
        }

        public int Count { get; }
    }
}
