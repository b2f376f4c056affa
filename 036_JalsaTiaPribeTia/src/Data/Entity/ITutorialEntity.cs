/*
 * Entity contract exposing read-only watched flags for the udon and negi tutorials.
 */
using CAFU.Core.Data.Entity;
using UnityEngine;

namespace JalsaTia.PribeTia.Data.Entity
{
    public interface ITutorialEntity : IEntity
    {
        bool WatchedUdonTutorial { get; }
        bool WatchedNegiTutorial { get; }
    }
}
