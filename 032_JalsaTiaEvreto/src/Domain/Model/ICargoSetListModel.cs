/*
 * A list of cargo sets, each itself a list of luggage sets.
 */
using CAFU.Core.Domain.Model;
using System.Collections.Generic;

namespace JalsaTia.Evreto.Domain.Model
{
  public interface ICargoSetListModel : IModel
  {
    List<ICargoSetModel> List { get; set; }
  }
}
