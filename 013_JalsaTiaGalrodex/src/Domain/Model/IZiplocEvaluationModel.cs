/*
 * Contract for four item-count thresholds, one per star level from five down to two.
 */
namespace JalsaTia.Galrodex.Domain.Model
{
    public interface IZiplocEvaluationModel : CAFU.Core.Domain.Model.IModel
	{
        int Star5Count { get; }
        int Star4Count { get; }
        int Star3Count { get; }
        int Star2Count { get; }
    }
}
