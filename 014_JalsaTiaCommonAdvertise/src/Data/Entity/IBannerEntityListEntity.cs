/*
 * Exposes the parsed banner list of the JSON root as a CAFU entity.
 */
using System.Collections.Generic;
using CAFU.Core.Data.Entity;

namespace JalsaTia.Common.Advertise.Data.Entity
{
    public interface IBannerEntityListEntity : IEntity
    {
        List<BannerEntity> BannerList { get; }
    }
}
