/*
 * Plain data holder for a collectable item: its type, sprite, prefab, and flags for whether it is
 * being dragged and whether it has been put down.
 */
namespace JalsaTia.Evreto.Domain.Model
{
  using Application.Enumerate;
  using UnityEngine;

  public class CollectItemModel : ICollectItemModel
  {
    public CollectItemType Type { get; set; }
    public Sprite Image { get; set; }
    public GameObject Prefab { get; set; }
    public bool IsDragging { get; set; }
    public bool IsPut { get; set; }
  }
}
