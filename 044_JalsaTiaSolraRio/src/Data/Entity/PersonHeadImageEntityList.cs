/*
 * Scriptable-object list that holds PersonHeadImageEntity records for head sprite lookup.
 */
using CAFU.Generics.Data.Entity;

namespace JalsaTia.SolraRio.Data.Entity
{
    public class PersonHeadImageEntityList : ScriptableObjectGenericEntityList<PersonHeadImageEntity>
    {
    }
}
