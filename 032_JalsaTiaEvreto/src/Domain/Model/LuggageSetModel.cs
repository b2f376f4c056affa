/*
 * Holds one luggage set prefab.
 */
namespace JalsaTia.Evreto.Domain.Model
{
  using UnityEngine;

  public class LuggageSetModel : ILuggageSetModel
  {
    public GameObject Prefab { get; set; }
  }
}
