/*
 * One cargo set, holding an ordered List of ILuggageSetModel.
 */
using CAFU.Core.Domain.Model;
using System.Collections.Generic;

namespace JalsaTia.Evreto.Domain.Model
{
  public interface ICargoSetModel : IModel
  {
    List<ILuggageSetModel> List { get; set; }
  }
}
