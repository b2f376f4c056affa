/*
 * Scriptable-object list that holds PersonFaceImageEntity records for face sprite lookup.
 */
using CAFU.Generics.Data.Entity;

namespace JalsaTia.SolraRio.Data.Entity
{
    public class PersonFaceImageEntityList : ScriptableObjectGenericEntityList<PersonFaceImageEntity>
    {
    }
}
