/*
 * One avatar in play: Order, Number and DestinationModel are ReactiveProperty so subscribers see
 * each change, while prefab, gender, type and sprites are plain values. Body-part sprites mirror
 * IAvatarImage; the four face sprites and Glass match IAvatarRepository's FaceType and GlassType
 * lookups.
 */
using CAFU.Core.Domain.Model;
using JalsaTia.Evreto.Application.Enumerate;
using UniRx;
using UnityEngine;

namespace JalsaTia.Evreto.Domain.Model
{
  public interface IAvatarModel : IModel
  {
    ReactiveProperty<int> Order { get; set; }
    ReactiveProperty<int> Number { get; set; }
    ReactiveProperty<IDestinationModel> DestinationModel { get; set; }
    GameObject Prefab { get; set; }
    GenderType Gender { get; set; }
    AvatarType Type { get; set; }
    Sprite Head { get; set; }
    Sprite Glass { get; set; }
    Sprite NormalFace { get; set; }
    Sprite GoodFace { get; set; }
    Sprite BadFace { get; set; }
    Sprite MissFace { get; set; }
    Sprite Body { get; set; }
    Sprite RightHand { get; set; }
    Sprite LeftHand { get; set; }
    Sprite Hip { get; set; }
    Sprite RightFoot { get; set; }
    Sprite LeftFoot { get; set; }
  }
}
