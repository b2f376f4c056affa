/*
 * Masu attribute holding an extra Money amount in a public, mutable field.
 */
namespace JalsaTia.Solbevio.Domain.Model.Masu
{
    public class MasuAttributeAdditionalMoney : IMasuAttribute
    {
        public int Money;

        public MasuAttributeAdditionalMoney(int money)
        {
            Money = money;
        }
    }
}
