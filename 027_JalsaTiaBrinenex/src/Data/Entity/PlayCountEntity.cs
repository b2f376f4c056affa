/*
 * Serializable play counter. JsonUtility writes the private playCount field by name, so renaming
 * it stops older saved files from loading their count.
 */
using System;
using CAFU.Core.Data.Entity;
using UnityEngine;

namespace JalsaTia.Brinenex.Data.Entity
{
  [Serializable] public class PlayCountEntity : IPlayCountEntity
  {
    [SerializeField] private int playCount;


    public int PlayCount
    {
      get { return playCount; }
      set { playCount = value; }
    }
  }
}
