/*
 * Bowl-choice model contract holding the bowl type, a plain Selected flag and Reload.
 */
using CAFU.Core.Domain.Model;
using UniRx;
using Enumerates = JalsaTia.Velnedex.Domain.Enumerates;

namespace JalsaTia.Velnedex.Domain.Model
{
	public interface INoodleBowlModel : IModel
	{
		Enumerates.NoodleBowlType Type { get; set; }
		bool Selected { get; set; }
		void Reload();
	}
}
