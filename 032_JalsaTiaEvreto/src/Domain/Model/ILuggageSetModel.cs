/*
 * One luggage set, represented only by its prefab.
 */
using CAFU.Core.Domain.Model;
using UnityEngine;

namespace JalsaTia.Evreto.Domain.Model
{
  public interface ILuggageSetModel : IModel
  {
    GameObject Prefab { get; set; }
  }
}
