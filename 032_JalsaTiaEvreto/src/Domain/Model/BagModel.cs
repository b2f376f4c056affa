/*
 * Plain data holder for a bag: its type, style, sprite, prefab, and two flags for whether it is
 * being dragged and whether it has been put down.
 */
namespace JalsaTia.Evreto.Domain.Model
{
  using Application.Enumerate;
  using UnityEngine;

  public class BagModel : IBagModel
  {
    public BagType Type { get; set; }
    public BagStyle Style { get; set; }
    public Sprite Image { get; set; }
    public GameObject Prefab { get; set; }
    public bool IsDragging { get; set; }
    public bool IsPut { get; set; }
  }
}
