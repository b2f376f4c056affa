/*
 * Avatar asset lookups keyed by GenderType: the prefab, a face sprite per FaceType, a glass sprite
 * per GlassType and an IAvatarImage per AvatarType.
 */
using CAFU.Core.Domain.Repository;
using JalsaTia.Evreto.Application.Enumerate;
using JalsaTia.Evreto.Data.Entity;
using UnityEngine;

namespace Domain.Repository
{
  public interface IAvatarRepository : IRepository
  {
    GameObject GetPrefab(GenderType gender);
    Sprite GetFaceSprite(GenderType gender, FaceType type);
    Sprite GetGlassSprite(GenderType gender, GlassType glass);
    IAvatarImage GetAvatarImage(GenderType gender, AvatarType type);
  }
}
