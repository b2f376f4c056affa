/*
 * Runtime bag: IBagEntity's four fields plus IsDragging and IsPut flags that the entity lacks, so
 * drag and placement state lives only on the model.
 */
using CAFU.Core.Domain.Model;
using JalsaTia.Evreto.Application.Enumerate;
using UnityEngine;

namespace JalsaTia.Evreto.Domain.Model
{
  public interface IBagModel : IModel
  {
    BagType Type { get; set; }
    BagStyle Style { get; set; }
    Sprite Image { get; set; }
    GameObject Prefab { get; set; }
    bool IsDragging { get; set; }
    bool IsPut { get; set; }
  }
}
