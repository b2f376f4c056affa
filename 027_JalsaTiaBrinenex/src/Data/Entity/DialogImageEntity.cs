/*
 * Asset mapping each RuntimePlatform to a dialog sprite, so the image can differ per platform.
 */
using CAFU.Generics.Data.Entity;
using UnityEngine;

namespace JalsaTia.Brinenex.Data.Entity
{
  public class DialogImageEntityList : ScriptableObjectGenericPairEntityList<DialogImageEntity>
  {
  }
  [System.Serializable] public class DialogImageEntity : GenericPairEntity<RuntimePlatform, Sprite>
  {
  }
}
