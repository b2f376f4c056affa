/*
 * Stores which Flight timeline to play, through the statically imported TimelineName.
 */
using CAFU.Core.Domain.Model;
using static JalsaTia.Evreto.Application.Enumerate.TimelineName;

namespace JalsaTia.Evreto.Domain.Model
{
  public interface ILandmarkModel : IModel
  {
    Flight TimelineName { get; set; }
  }
}
