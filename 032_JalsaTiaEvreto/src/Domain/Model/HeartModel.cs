/*
 * Holds a single world position for a heart, stored as a Vector3.
 */
namespace JalsaTia.Evreto.Domain.Model
{
  using UnityEngine;

  public class HeartModel : IHeartModel
  {
    public Vector3 position { get; set; }
  }
}
