/*
 * Data store contract that sets and reads a watched flag for each of the udon and negi tutorials.
 */
using CAFU.Core.Data.DataStore;
using JalsaTia.PribeTia.Data.Entity;
using UnityEngine;

namespace JalsaTia.PribeTia.Data.DataStore
{
    public interface ITutorialDataStore : IDataStore
    {
        void SetWatchedUdonTutorial();
        bool GetWatchedUdonTutorial();
        void SetWatchedNegiTutorial();
        bool GetWatchedNegiTutorial();
    }
}
