/*
 * Carries one Vector3, named in lowercase as position.
 */
using CAFU.Core.Domain.Model;
using UnityEngine;

namespace JalsaTia.Evreto.Domain.Model
{
  public interface IHeartModel : IModel
  {
    Vector3 position { get; set; }
  }
}
