/*
 * Asset of pairs that map an int key to a sprite, edited in the Unity inspector.
 */
using CAFU.Generics.Data.Entity;
using UnityEngine;

namespace JalsaTia.Brinenex.Data.Entity
{
  public class DigitList : ScriptableObjectGenericPairEntityList<Digit>
  {
  }

  [System.Serializable] public class Digit : GenericPairEntity<int, Sprite>
  {
  }
}
