/*
 * Plain data holder for a destination: its type, sprite, color and the audio clip stored in
 * NameVoice.
 */
namespace JalsaTia.Evreto.Domain.Model
{
  using Application.Enumerate;
  using UnityEngine;

  public class DestinationModel : IDestinationModel
  {
    public DestinationType Type { get; set; }
    public Sprite Image { get; set; }
    public Color Color { get; set; }
    public AudioClip NameVoice { get; set; }
  }
}
