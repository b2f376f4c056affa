/*
 * Data contract pairing a stir-fry cooking timeline with a flag saying whether it is a mix
 * timeline.
 */
using CAFU.Core.Data.Entity;
using static JalsaTia.Obdara.Application.Enumerate.TimelineName;

namespace JalsaTia.Obdara.Data.Entity.ScriptableObject
{
    public interface ICookStirFryVegetableBentoMixEntity : IEntity
    {
        #region property
        CookStirFryVegetableBento TimelineName { get; }
        bool IsMixTimeline { get; }
        #endregion
    }
}
