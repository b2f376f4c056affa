/*
 * ScriptableObject asset listing master comment entities directly, without keys.
 */
using CAFU.Generics.Data.Entity;

namespace JalsaTia.Dalrevel.Data.Entity
{
    public class MasterCommentListEntity : ScriptableObjectGenericListEntity<MasterCommentEntity> { }
}
