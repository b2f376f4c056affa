/*
 * Immutable pairing of a face sprite with its face type; Assembly creates one for each face part
 * it finds.
 */
using CAFU.Core.Domain.Model;
using JalsaTia.Common.Avatar.Application.Enumerate;

namespace JalsaTia.Common.Avatar.Domain.Model
{
	public class FaceModel : IModel
	{
		public FaceModel(SpriteModel sprite, FaceType faceType)
		{
			Sprite   = sprite;
			FaceType = faceType;
		}

		public SpriteModel Sprite { get; private set; }

		public FaceType FaceType { get; private set; }
	}
}
