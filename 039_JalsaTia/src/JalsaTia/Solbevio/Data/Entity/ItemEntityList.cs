/*
 * List type holding ItemEntity rows through the generic entity-list base.
 */
using System;
using CAFU.Generics.Data.Entity;

namespace JalsaTia.Solbevio.Data.Entity
{
    [Serializable]
    public class ItemEntityList : ScriptableObjectGenericEntityList<ItemEntity>
    {
    }
}
