/*
 * List type holding CharacterEntity rows through the generic entity-list base.
 */
using System;
using CAFU.Generics.Data.Entity;

namespace JalsaTia.Solbevio.Data.Entity
{
    [Serializable]
    public class CharacterEntityList : ScriptableObjectGenericEntityList<CharacterEntity>
    {
    }
}
