/*
 * Declares a model holding one integer score that can be read and written.
 */
using CAFU.Core.Domain.Model;

namespace JalsaTia.Renbevia.Domain.Model
{
	public interface IHighestScoreModel : IModel
	{
		int Score { get; set; }
	}
}
