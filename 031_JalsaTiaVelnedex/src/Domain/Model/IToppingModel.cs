/*
 * Topping model contract that combines the IToppingImageEntity assets (sprite, icon sprite and
 * voice) with a Selected flag, an assigned position and a settable list of available positions.
 */
using System.Collections.Generic;
using CAFU.Core.Domain.Model;
using UnityEngine;
using Enumerates = JalsaTia.Velnedex.Domain.Enumerates;

namespace JalsaTia.Velnedex.Domain.Model
{
	public interface IToppingModel : IModel
	{
		Enumerates.ToppingType Type { get; set; }
		Sprite Sprite { get; set; }
		Sprite IconSprite { get; set; }
		AudioClip Voice { get; set; }
		bool Selected { get; set; }
		Enumerates.ToppingPosition AssignedPosition { get; set; }
		List<Enumerates.ToppingPosition> AvailablePositionList { get; set; }
		void Reload();
	}
}
