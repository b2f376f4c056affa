/*
 * Read-only data entity contract exposing a bomb sprite and a voice audio clip.
 */
using CAFU.Core.Data.Entity;
using UnityEngine;
using Enumerates = JalsaTia.Velnedex.Domain.Enumerates;

namespace JalsaTia.Velnedex.Data.Entity
{
	public interface INoodleBoilStateEntity : IEntity
	{
		Sprite BombSprite { get; }
		AudioClip Voice { get; }
	}
}
