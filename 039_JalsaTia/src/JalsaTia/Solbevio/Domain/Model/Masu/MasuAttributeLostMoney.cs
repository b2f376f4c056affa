/*
 * Carries a Money amount and a LostMoneyType, which LostMoneyVoiceModel also uses to key its voice
 * clips.
 */
using JalsaTia.Solbevio.Application.Enumerates;

namespace JalsaTia.Solbevio.Domain.Model.Masu
{
    public class MasuAttributeLostMoney : IMasuAttribute
    {
        public int Money;
        public LostMoneyType LostMoneyType;

        public MasuAttributeLostMoney(int money, LostMoneyType lostMoneyType)
        {
            Money = money;
            LostMoneyType = lostMoneyType;
        }
    }
}
