/*
 * Exposes a read-only acceptance flag and a settable PersonType for collidable objects.
 */
using UnityEngine;

namespace JalsaTia.SolnoNex.Presentation.Presenter
{
	public interface IFruitCollidable
	{
		bool CanAccept { get; }

		Domain.Enumerates.PersonType PersonType { get; set; }

	}


}
