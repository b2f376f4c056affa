/*
 * Contract for four time thresholds in seconds, one per star level from five down to two.
 */
namespace JalsaTia.Galrodex.Domain.Model
{
	public interface IWrapEvaluationModel : CAFU.Core.Domain.Model.IModel
	{
        int Star5Seconds { get; }
        int Star4Seconds { get; }
        int Star3Seconds { get; }
        int Star2Seconds { get; }
    }
}
