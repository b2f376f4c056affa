using UnityEngine;
using CAFU.Core.Data.Entity;
using JalsaTia.Norterel.Application;

namespace JalsaTia.Norterel.Data.Entity
{
    public static partial class TimelineEntity
    {



    }
}
