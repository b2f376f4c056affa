/*
 * Domain-side avatar contract: an AvatarType plus the timeline names for reception, menu, finish
 * and special-bento finish, mirroring IAvatarEntity with the type added.
 */
using CAFU.Core.Domain.Model;
using JalsaTia.Obdara.Application.Enumerate;
using static JalsaTia.Obdara.Application.Enumerate.TimelineName;

namespace JalsaTia.Obdara.Domain.Model
{
    /// <summary>
    /// Reception and Finish have an entry per AvatarType, but Menu offers only AvatarMan and
    /// AvatarWoman avatar entries.
    /// </summary>
    public interface IAvatarModel : IModel
    {
        #region property
        /// <summary>アバター種別</summary>
        AvatarType AvatarType { get; }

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
