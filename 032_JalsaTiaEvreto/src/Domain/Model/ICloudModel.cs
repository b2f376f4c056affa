/*
 * Model form of ICloudEntity: a cloud GameObject and its SE AudioClip.
 */
using CAFU.Core.Domain.Model;
using JalsaTia.Evreto.Application.Enumerate;
using UnityEngine;

namespace JalsaTia.Evreto.Domain.Model
{
  public interface ICloudModel : IModel
  {
    GameObject Cloud { get; set; }
    AudioClip SE { get; set; }
  }
}
