/*
 * Same int-to-sprite pair asset shape as DigitList, kept as a separate asset type.
 */
using CAFU.Generics.Data.Entity;
using UnityEngine;

namespace JalsaTia.Brinenex.Data.Entity
{
  public class GrayDigitList : ScriptableObjectGenericPairEntityList<GrayDigit>
  {
  }

  [System.Serializable] public class GrayDigit : GenericPairEntity<int, Sprite>
  {
  }
}
