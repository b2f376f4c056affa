/*
 * List type of MoneyVoiceEntity rows, told apart from the other MoneyVoiceEntity list only by
 * type.
 */
using System;
using CAFU.Generics.Data.Entity;

namespace JalsaTia.Solbevio.Data.Entity
{
    [Serializable]
    public class GrandMotherGiveMoneyVoiceEntityList : ScriptableObjectGenericEntityList<MoneyVoiceEntity>
    {
    }
}
