/*
 * Pairs a cloud GameObject with an AudioClip named SE.
 */
using CAFU.Core.Data.Entity;
using UnityEngine;

namespace JalsaTia.Evreto.Data.Entity
{
  public interface ICloudEntity : IEntity
  {
    GameObject Cloud { get; set; }
    AudioClip SE { get; set; }
  }
}
