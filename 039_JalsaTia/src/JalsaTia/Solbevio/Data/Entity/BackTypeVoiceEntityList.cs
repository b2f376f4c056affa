/*
 * List type holding BackTypeVoiceEntity rows through the generic entity-list base.
 */
using System;
using CAFU.Generics.Data.Entity;

namespace JalsaTia.Solbevio.Data.Entity
{
    [Serializable]
    public class BackTypeVoiceEntityList : ScriptableObjectGenericEntityList<BackTypeVoiceEntity>
    {
    }
}
