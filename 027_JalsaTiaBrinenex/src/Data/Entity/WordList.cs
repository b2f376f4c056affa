/*
 * Asset mapping each WordType to its sprite, stored as serialized key–value pairs.
 */
using CAFU.Generics.Data.Entity;
using JalsaTia.Brinenex.Domain.Enumerates;
using UnityEngine;

namespace JalsaTia.Brinenex.Data.Entity
{
  public class WordList : ScriptableObjectGenericPairEntityList<Word>
  {
  }

  [System.Serializable] public class Word : GenericPairEntity<WordType, Sprite>
  {
  }
}
