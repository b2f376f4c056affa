/*
 * Avatar part that carries one sprite together with its GUID.
 */
using System;

namespace JalsaTia.Common.Avatar.Domain.Model
{
	[Serializable]
	public class AvatarSpriteModel : AvatarPartsModel
	{
		public SpriteModel Sprite { get; set; }
	}
}
