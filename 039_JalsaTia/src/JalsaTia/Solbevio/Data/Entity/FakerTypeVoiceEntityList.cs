/*
 * List type holding FakerTypeVoiceEntity rows through the generic entity-list base.
 */
using System;
using CAFU.Generics.Data.Entity;

namespace JalsaTia.Solbevio.Data.Entity
{
    [Serializable]
    public class FakerTypeVoiceEntityList : ScriptableObjectGenericEntityList<FakerTypeVoiceEntity>
    {
    }
}
