/*
 * Static data for one collectable item: its CollectItemType, sprite and prefab; ICollectItemModel
 * adds drag state.
 */
using CAFU.Core.Data.Entity;
using JalsaTia.Evreto.Application.Enumerate;
using UnityEngine;

namespace JalsaTia.Evreto.Data.Entity
{
  public interface ICollectItemEntity : IEntity
  {
    CollectItemType Type { get; set; }
    Sprite Image { get; set; }
    GameObject Prefab { get; set; }
  }
}
