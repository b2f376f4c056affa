/*
 * Holds the body-part sprites for one GenderType and AvatarType pairing, as
 * IAvatarRepository.GetAvatarImage returns; face and glass sprites are absent here and come from
 * separate repository lookups.
 */
using CAFU.Core.Data.Entity;
using JalsaTia.Evreto.Application.Enumerate;
using UnityEngine;

namespace JalsaTia.Evreto.Data.Entity
{
  public interface IAvatarImage : IEntity
  {
    GenderType Gender { get; set; }
    AvatarType Type { get; set; }
    Sprite Head { get; set; }
    Sprite Body { get; set; }
    Sprite RightHand { get; set; }
    Sprite LeftHand { get; set; }
    Sprite Hip { get; set; }
    Sprite RightFoot { get; set; }
    Sprite LeftFoot { get; set; }
  }
}
