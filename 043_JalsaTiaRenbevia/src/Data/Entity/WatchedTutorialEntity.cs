/*
 * Holds a single watched flag. WatchedTutorialDataStore builds and reads it, keeping the flag in
 * PlayerPrefs rather than serializing this object.
 */
using System;
using CAFU.Core.Data.Entity;
using UnityEngine;

namespace JalsaTia.Renbevia.Data.Entity
{

    [System.Serializable]
    public class WatchedTutorialEntity : IWatchedTutorialEntity
    {
        [SerializeField]
        private Boolean watched = default;
        public bool Watched { get => watched; set => watched = value; }

    }
}
