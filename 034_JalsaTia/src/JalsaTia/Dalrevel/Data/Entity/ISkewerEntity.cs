/*
 * Entity holding per-skewer data: a sprite for each cooking stage, the durations between fry
 * stages, and a collider object.
 */
using CAFU.Core.Data.Entity;
using JalsaTia.Dalrevel.Application.Enumerate;
using UnityEngine;

namespace JalsaTia.Dalrevel.Data.Entity
{
    public interface ISkewerEntity : IEntity
    {
        /// <summary> クシカツのタイプ </summary>
        SkewerType Type { set; get; }

        Sprite RawImage { get; set; }
        Sprite DoughImage { get; set; }
        Sprite BreadImage { get; set; }
        Sprite Fry1Image { get; set; }
        Sprite Fry2Image { get; set; }
        Sprite Fry3Image { get; set; }

        /// <summary>
        /// These float durations match the Fry1To2 and Fry2To3 transition states of SkewerStatus.
        /// </summary>
        float Fry1To2Time { get; set; }
        float Fry2To3Time { get; set; }

        GameObject Collider { get; set; }
    }
}
