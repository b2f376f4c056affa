/*
 * Serializable list of played word keys that starts empty. The List setter casts to List<string>,
 * so assigning any other IList type throws InvalidCastException.
 */
using System;
using System.Collections.Generic;
using CAFU.Generics.Data.Entity;
using UnityEngine;

namespace JalsaTia.Brinenex.Data.Entity
{
  [Serializable] public class PlayedWordListEntity : IGenericListEntity<string>
  {
    [SerializeField] private List<string> list = new List<string>();


    public IList<string> List
    {
      get { return list; }
      set { list = (List<string>)value; }
    }
  }
}
