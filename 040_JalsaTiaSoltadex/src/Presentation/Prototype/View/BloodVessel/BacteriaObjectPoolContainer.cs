/*
 * Object pool container whose pool key is the name of its public BacteriaType field; for example,
 * Thorn gives "Thorn".
 */
using CAFU.Spawner.Presentation.View;
using JalsaTia.Soltadex.Application.Enumerates;

namespace JalsaTia.Soltadex.Presentation.Prototype.View.BloodVessel
{
	public class BacteriaObjectPoolContainer : DefaultObjectPoolContainer
	{
		public BacteriaType BacteriaType;
		public override string ObjectPoolKey { get { return this.BacteriaType.ToString(); } }
	}
}
