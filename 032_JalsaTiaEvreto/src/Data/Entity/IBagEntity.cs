/*
 * Static bag data: a BagType, its BagStyle, a display sprite and a prefab.
 */
using CAFU.Core.Data.Entity;
using JalsaTia.Evreto.Application.Enumerate;
using UnityEngine;

namespace JalsaTia.Evreto.Data.Entity
{
  public interface IBagEntity : IEntity
  {
    BagType Type { get; set; }
    BagStyle Style { get; set; }
    Sprite Image { get; set; }
    GameObject Prefab { get; set; }
  }
}
