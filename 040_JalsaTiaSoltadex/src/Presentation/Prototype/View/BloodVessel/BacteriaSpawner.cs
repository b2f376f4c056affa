/*
 * Spawner of Bacteria views whose flow key is its BacteriaType name, so a spawner set to Wart
 * follows the "Wart" flow that the blood vessel presenter starts.
 */
using CAFU.Spawner.Presentation.View;
using JalsaTia.Soltadex.Domain.Model;
using JalsaTia.Soltadex.Application.Enumerates;

namespace JalsaTia.Soltadex.Presentation.Prototype.View.BloodVessel
{
	/// <summary>
	/// バクテリアスポナー
	/// </summary>
	public class BacteriaSpawner : RandomAreaFlowSpawner<Bacteria, BacteriaModel>
	{
		public BacteriaType BacteriaType;
		public override string FlowKey { get { return this.BacteriaType.ToString(); } }
	}
}
