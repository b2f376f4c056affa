/*
 * Declares read-only access to four prefabs, two bands and two labels, which the use case reads
 * through its repository.
 */
namespace JalsaTia.Common.PunctualBand.Data.Entity
{
    using CAFU.Core.Data.Entity;
    using UnityEngine;

    public interface IPunctualBandEntity : IEntity
    {
        GameObject BandStartPrefab { get; }
        GameObject BandFinishPrefab { get; }
        GameObject LabelStartPrefab { get; }
        GameObject LabelFinishPrefab { get; }
    }
}
