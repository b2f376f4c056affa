/*
 * Describes a passenger's service request: the passenger status is reactive and starts at
 * PassengerStatus.None, so observers can follow its changes, while the service type, generation
 * type, balloon sprite and item sprite are plain settable values.
 */
namespace JalsaTia.Evreto.Domain.Model
{
  using CAFU.Core.Domain.Model;
  using Application.Enumerate;
  using UniRx;
  using UnityEngine;

  public class ServiceRequestModel : IServiceRequestModel
  {
    public ReactiveProperty<PassengerStatus> Status { get; set; } = new ReactiveProperty<PassengerStatus>(PassengerStatus.None);
    public ServiceType ServiceType { get; set; }
    public Common.Avatar.Application.Enumerate.GenerationType GenerationType { get; set; }
    public Sprite BalloonSprite { get; set; }
    public Sprite ItemSprite { get; set; }
  }
}
