/*
 * Holds one serializable flag recording whether a tutorial has been watched.
 */
namespace JalsaTia.Evreto.Data.Entity
{
  using CAFU.Core.Data.Entity;
  using System;
  using UnityEngine;

  [Serializable]
  public class WatchedTutorialEntity : IWatchedTutorialEntity, IEntity
  {
    /// <summary>
    /// The private field carries SerializeField so that Unity serializes it while the public
    /// property simply reads and writes it.
    /// </summary>
    [SerializeField]
    private bool watched;

    public bool Watched
    {
      get { return this.watched; }
      set { this.watched = value; }
    }
  }
}
