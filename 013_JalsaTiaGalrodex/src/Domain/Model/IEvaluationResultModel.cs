/*
 * Singleton contract holding a star rating as a settable integer.
 */
using CAFU.Core.Domain.Model;
using CAFU.Core.Utility;

namespace JalsaTia.Galrodex.Domain.Model
{
	public interface IEvaluationResultModel : ISingletonModel, ISingleton
	{
        int Star { get; set; }
	}
}
