/*
 * Holds a settable List of ICloudModel.
 */
using CAFU.Core.Domain.Model;
using System.Collections.Generic;

namespace JalsaTia.Evreto.Domain.Model
{
  public interface ICloudListModel : IModel
  {
    List<ICloudModel> List { get; set; }
  }
}
