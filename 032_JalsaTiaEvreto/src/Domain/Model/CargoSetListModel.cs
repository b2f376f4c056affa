/*
 * Wraps a list of cargo set models; the list stays null until a caller assigns it.
 */
namespace JalsaTia.Evreto.Domain.Model
{
  using System.Collections.Generic;

  public class CargoSetListModel : ICargoSetListModel
  {
    public List<ICargoSetModel> List { get; set; }
  }
}
