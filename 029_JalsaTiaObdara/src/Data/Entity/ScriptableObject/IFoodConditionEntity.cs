/*
 * Data contract holding two counts for a food: an upper count and a threshold count.
 */
using CAFU.Core.Data.Entity;

namespace JalsaTia.Obdara.Data.Entity.ScriptableObject
{
    public interface IFoodConditionEntity : IEntity
    {
        #region property
        int UpperCount { get; }
        int ThresholdCount { get; }
        #endregion
    }
}
