/*
 * List type holding LostMoneyVoiceEntity rows through the generic entity-list base.
 */
using System;
using CAFU.Generics.Data.Entity;

namespace JalsaTia.Solbevio.Data.Entity
{
    [Serializable]
    public class LostMoneyVoiceEntityList : ScriptableObjectGenericEntityList<LostMoneyVoiceEntity>
    {
    }
}
