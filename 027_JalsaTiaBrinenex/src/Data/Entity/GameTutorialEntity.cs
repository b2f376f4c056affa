/*
 * Serializable holder for the game tutorial's watched flag, which the PlayerPrefs-backed store
 * fills.
 */
using System;
using CAFU.Core.Data.Entity;
using UnityEngine;

namespace JalsaTia.Brinenex.Data.Entity
{
  [Serializable] public class GameTutorialEntity : IGameTutorialEntity
  {
    [SerializeField] private bool watched;


    public bool Watched
    {
      get { return watched; }
      set { watched = value; }
    }
  }
}
