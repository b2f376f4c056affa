/*
 * Root object of the banner JSON: JsonUtility fills the list from a top-level "banners" array,
 * which the data store then casts to IBannerEntity.
 */
using CAFU.Core.Data.Entity;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace JalsaTia.Common.Advertise.Data.Entity
{
    [Serializable]
    public class BannerEntityListEntity : IBannerEntityListEntity
    {
        [SerializeField] private List<BannerEntity> banners;
        public List<BannerEntity> BannerList { get { return banners; } }
    }
}
