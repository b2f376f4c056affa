/*
 * Holds a TimelineName.Flight value for a landmark.
 */
namespace JalsaTia.Evreto.Domain.Model
{
  using Application.Enumerate;

  public class LandmarkModel : ILandmarkModel
  {
    public TimelineName.Flight TimelineName { get; set; }
  }
}
