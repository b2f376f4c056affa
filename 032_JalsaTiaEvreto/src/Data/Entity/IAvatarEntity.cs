/*
 * Groups four read-only avatar lookup lists: prefabs, faces, glasses and avatar images, each held
 * as its own list-of-pairs entity.
 */
using CAFU.Core.Data.Entity;

namespace JalsaTia.Evreto.Data.Entity
{
  public interface IAvatarEntity : IEntity
  {
    AvatarPrefabPairListEntity PrefabList { get; }
    FaceTypePariListPairListEntity FaceList { get; }
    GlassTypePariListPairListEntity GlassList { get; }
    AvatarTypePariListPairListEntity AvatarList { get; }
  }
}
