/*
 * Serializable holder for the tutorial's watched flag, which TutorialDataStore fills from
 * PlayerPrefs.
 */
using System;
using CAFU.Core.Data.Entity;
using UnityEngine;

namespace JalsaTia.Brinenex.Data.Entity
{
  [Serializable] public class TutorialEntity : ITutorialEntity
  {
    [SerializeField] private bool watched;


    public bool Watched
    {
      get { return watched; }
      set { watched = value; }
    }
  }
}
