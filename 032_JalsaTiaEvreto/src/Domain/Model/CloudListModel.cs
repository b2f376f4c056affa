/*
 * Wraps a list of cloud models; the list stays null until a caller assigns it.
 */
namespace JalsaTia.Evreto.Domain.Model
{
  using System.Collections.Generic;

  public class CloudListModel : ICloudListModel
  {
    public List<ICloudModel> List { get; set; }
  }
}
