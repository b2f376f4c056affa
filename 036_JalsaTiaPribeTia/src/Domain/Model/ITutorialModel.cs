/*
 * Model contract exposing read-only watched flags for the udon and negi tutorials.
 */
using CAFU.Core.Domain.Model;
using JalsaTia.PribeTia.Application.Enumerate;
using UnityEngine;

namespace JalsaTia.PribeTia.Domain.Model
{
    public interface ITutorialModel : IModel
    {
        bool WatchedUdonTutorial { get; }
        bool WatchedNegiTutorial { get; }
    }
}
