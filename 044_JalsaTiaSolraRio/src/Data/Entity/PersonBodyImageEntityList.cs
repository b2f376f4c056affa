/*
 * Scriptable-object list that holds PersonBodyImageEntity records for body sprite lookup.
 */
using CAFU.Generics.Data.Entity;

namespace JalsaTia.SolraRio.Data.Entity
{
    public class PersonBodyImageEntityList : ScriptableObjectGenericEntityList<PersonBodyImageEntity>
    {
    }
}
