/*
 * List type holding RestVoiceEntity rows through the generic entity-list base.
 */
using System;
using CAFU.Generics.Data.Entity;

namespace JalsaTia.Solbevio.Data.Entity
{
    [Serializable]
    public class RestVoiceEntityList : ScriptableObjectGenericEntityList<RestVoiceEntity>
    {
    }
}
