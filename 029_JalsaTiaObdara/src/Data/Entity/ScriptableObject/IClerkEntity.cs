/*
 * Data contract for per-clerk settings: the clerk's sprite and the timelines for reception, the
 * menu ask and OK steps, and finish.
 */
using CAFU.Core.Data.Entity;
using static JalsaTia.Obdara.Application.Enumerate.TimelineName;
using UnityEngine;

namespace JalsaTia.Obdara.Data.Entity.ScriptableObject
{
    /// <summary>
    /// Unlike IAvatarEntity, the menu needs two timelines here, ask and OK, both taken from the
    /// Menu enum.
    /// </summary>
    public interface IClerkEntity : IEntity
    {
        #region property
        /// <summary>スプライト</summary>
        Sprite ClerkSprite { get; }

        /// <summary>Timeline名（Reception）</summary>
        Reception ReceptionTimelineName { get; }

        /// <summary>Timeline名（Menu AskAll）</summary>
        Menu MenuAskTimelineName { get; }

        /// <summary>Timeline名（Menu OK）</summary>
        Menu MenuOkTimelineName { get; }

        /// <summary>Timeline名（Finish）</summary>
        Finish FinishTimelineName { get; }
        #endregion
    }
}
