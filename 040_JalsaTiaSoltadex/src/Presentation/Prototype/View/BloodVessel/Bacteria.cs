using UnityEngine;
using CAFU.Spawner.Presentation.View;
using JalsaTia.Soltadex.Domain.Model;

namespace JalsaTia.Soltadex.Presentation.Prototype.View.BloodVessel
{
	/// <summary>
	/// バクテリア
	/// </summary>
	public class Bacteria : MonoBehaviour, IInitializablePrefab<BacteriaModel>
	{
		/// <inheritdoc/>
		public void Initialize(BacteriaModel model)
		{
		}
	}
}
