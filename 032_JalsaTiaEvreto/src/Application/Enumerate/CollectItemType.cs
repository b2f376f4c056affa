/*
 * Four collectable item kinds, the Type of ICollectItemEntity and ICollectItemModel.
 */
namespace JalsaTia.Evreto.Application.Enumerate
{
  public enum CollectItemType
  {
    Blanket,
    Bottle,
    Magazine,
    Snack
  }
}
