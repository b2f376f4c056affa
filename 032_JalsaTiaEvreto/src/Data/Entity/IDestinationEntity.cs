/*
 * Per-destination assets: a DestinationType with its sprite, Color and NameVoice AudioClip,
 * mirrored field for field by IDestinationModel.
 */
using CAFU.Core.Data.Entity;
using JalsaTia.Evreto.Application.Enumerate;
using UnityEngine;

namespace JalsaTia.Evreto.Data.Entity
{
  public interface IDestinationEntity : IEntity
  {
    DestinationType Type { get; set; }
    Sprite Image { get; set; }
    Color Color { get; set; }
    AudioClip NameVoice { get; set; }
  }
}
