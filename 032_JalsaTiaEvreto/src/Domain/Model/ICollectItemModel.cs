/*
 * Runtime collectable item: ICollectItemEntity's fields plus IsDragging and IsPut flags, the same
 * pair IBagModel adds.
 */
using CAFU.Core.Domain.Model;
using JalsaTia.Evreto.Application.Enumerate;
using UnityEngine;

namespace JalsaTia.Evreto.Domain.Model
{
  public interface ICollectItemModel : IModel
  {
    CollectItemType Type { get; set; }
    Sprite Image { get; set; }
    GameObject Prefab { get; set; }
    bool IsDragging { get; set; }
    bool IsPut { get; set; }
  }
}
