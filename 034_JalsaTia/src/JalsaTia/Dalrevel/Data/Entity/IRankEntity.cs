/*
 * Entity for one rank: its number, its RankType, GameObjects for the signboard, current and next
 * presents, and the points it requires.
 */
using CAFU.Core.Data.Entity;
using JalsaTia.Dalrevel.Application.Enumerate;
using UnityEngine;

namespace JalsaTia.Dalrevel.Data.Entity
{
    public interface IRankEntity : IEntity
    {
        int RankNumber { get; set; }

        RankType Type { set; get; }

        GameObject Signboard { get; set; }
        GameObject Present { get; set; }
        GameObject NextPresent { get; set; }

        int RequiredPoint { get; set; }
    }
}
