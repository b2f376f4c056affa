/*
 * Asset mapping each PackType to the list of WordType values that belong to it.
 */
using System.Collections.Generic;
using CAFU.Generics.Data.Entity;
using JalsaTia.Brinenex.Domain.Enumerates;
using UnityEngine;

namespace JalsaTia.Brinenex.Data.Entity
{
  public class PackWordList : ScriptableObjectGenericPairEntityList<PackWord>
  {
  }

  [System.Serializable] public class PackWord : GenericPairEntity<PackType, List<WordType>>
  {
  }
}
