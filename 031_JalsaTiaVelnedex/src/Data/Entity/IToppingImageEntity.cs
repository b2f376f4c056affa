/*
 * Read-only data entity contract supplying a topping's main sprite, its icon sprite and its voice
 * clip.
 */
using CAFU.Core.Data.Entity;
using UnityEngine;
using Enumerates = JalsaTia.Velnedex.Domain.Enumerates;

namespace JalsaTia.Velnedex.Data.Entity
{
	public interface IToppingImageEntity : IEntity
	{
		Sprite Sprite { get; }
		Sprite IconSprite { get; }
		AudioClip Voice { get; }
	}
}
