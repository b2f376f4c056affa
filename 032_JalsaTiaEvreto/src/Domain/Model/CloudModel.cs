/*
 * Pairs a cloud GameObject with an audio clip stored in the SE property.
 */
namespace JalsaTia.Evreto.Domain.Model
{
  using UnityEngine;

  public class CloudModel : ICloudModel
  {
    public GameObject Cloud { get; set; }
    public AudioClip SE { get; set; }
  }
}
