/*
 * Describes one rank as a mutable record: its number and RankType, the points it requires, and
 * GameObjects for its signboard, present and next present.
 */
using CAFU.Core.Domain.Model;
using UnityEngine;
using JalsaTia.Dalrevel.Application.Enumerate;

namespace Domain.Model
{
    public interface IRankModel : IModel
    {
        int RankNumber { get; set; }

        RankType Type { get; set; }

        GameObject Signboard { get; set; }

        GameObject Present { get; set; }
        GameObject NextPresent { get; set; }

        int RequiredPoint { get; set; }
    }
}
