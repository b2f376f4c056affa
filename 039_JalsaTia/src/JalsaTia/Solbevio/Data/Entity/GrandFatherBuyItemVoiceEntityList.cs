/*
 * List type of ItemVoiceEntity rows, told apart from the other ItemVoiceEntity lists only by type.
 */
using System;
using CAFU.Generics.Data.Entity;

namespace JalsaTia.Solbevio.Data.Entity
{
    [Serializable]
    public class GrandFatherBuyItemVoiceEntityList : ScriptableObjectGenericEntityList<ItemVoiceEntity>
    {
    }
}
