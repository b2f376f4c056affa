/*
 * Interface extending IView that exposes a shoe-kicking view's player type, shoe object, flight
 * sound, effect, background and start-line transforms.
 */
using CAFU.Core.Presentation.View;
using JalsaTia.Torvivan.Domain.Enumerates.KickShoe;
using UnityEngine;

namespace JalsaTia.Torvivan.Presentation.View.KickShoe
{
	public interface IShoeKickable : IView
	{
		PlayerType ShoePlayerType { get; }
		GameObject Shoe { get; }
		AudioSource FlySe { get; }
		GameObject ShoeEffect { get; }
		Transform BackgroundTransform { get; }
		Transform StartLine { get; }
	}
}
