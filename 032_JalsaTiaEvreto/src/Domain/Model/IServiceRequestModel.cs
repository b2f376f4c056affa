/*
 * One service request: ServiceType, generation, balloon and item sprites, and a reactive
 * PassengerStatus. GenerationType here is the JalsaTia.Common.Avatar enum, not this project's.
 */
using CAFU.Core.Domain.Model;
using JalsaTia.Evreto.Application.Enumerate;
using UniRx;
using UnityEngine;

namespace JalsaTia.Evreto.Domain.Model
{
  public interface IServiceRequestModel : IModel
  {
    ServiceType ServiceType { get; set; }
    JalsaTia.Common.Avatar.Application.Enumerate.GenerationType GenerationType { get; set; }
    Sprite BalloonSprite { get; set; }
    Sprite ItemSprite { get; set; }
    ReactiveProperty<PassengerStatus> Status { get; set; }
  }
}
