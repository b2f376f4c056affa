/*
 * Data contract for per-avatar settings: which timeline to play in reception, menu, finish and
 * special-bento finish.
 */
using CAFU.Core.Data.Entity;
using static JalsaTia.Obdara.Application.Enumerate.TimelineName;

namespace JalsaTia.Obdara.Data.Entity.ScriptableObject
{
    /// <summary>
    /// IAvatarModel has the same four timeline properties plus AvatarType, which this entity lacks.
    /// </summary>
    public interface IAvatarEntity : IEntity
    {
        #region property
        /// <summary>Timeline名（Reception）</summary>
        Reception ReceptionTimelineName { get; }

        /// <summary>Timeline名（Menu）</summary>
        Menu MenuTimelineName { get; }

        /// <summary>Timeline名（Finish）</summary>
        Finish FinishTimelineName { get; }

        /// <summary>Timeline名（Finish SpecialBento）</summary>
        Finish FinishSpecialBentoTimelineName { get; }
        #endregion
    }
}
