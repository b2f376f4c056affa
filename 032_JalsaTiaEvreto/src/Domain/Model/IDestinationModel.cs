/*
 * Model copy of IDestinationEntity's fields; IAvatarModel holds one reactively as its
 * DestinationModel.
 */
using CAFU.Core.Domain.Model;
using JalsaTia.Evreto.Application.Enumerate;
using UnityEngine;

namespace JalsaTia.Evreto.Domain.Model
{
  public interface IDestinationModel : IModel
  {
    DestinationType Type { get; set; }
    Sprite Image { get; set; }
    Color Color { get; set; }
    AudioClip NameVoice { get; set; }
  }
}
