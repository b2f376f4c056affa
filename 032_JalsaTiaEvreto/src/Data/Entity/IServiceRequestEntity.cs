using CAFU.Core.Data.Entity;
using JalsaTia.Evreto.Application.Enumerate;
using UnityEngine;

namespace JalsaTia.Evreto.Data.Entity
{
  /// <summary>
  /// Asset data for one kind of service request.
  /// </summary>
  public interface IServiceRequestEntity : IEntity
  {
    ServiceType ServiceType { get; set; }
    /// <summary>
    /// Uses the GenerationType from JalsaTia.Common.Avatar, not the enum in this project's
    /// Enumerate namespace.
    /// </summary>
    JalsaTia.Common.Avatar.Application.Enumerate.GenerationType GenerationType { get; set; }
    /// <summary>
    /// BalloonSprite is the speech balloon and ItemSprite the item drawn in it.
    /// </summary>
    Sprite BalloonSprite { get; set; }
    Sprite ItemSprite { get; set; }
  }
}
