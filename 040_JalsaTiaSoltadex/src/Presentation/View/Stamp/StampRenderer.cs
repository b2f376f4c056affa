/*
 * Draws a given avatar model through its avatar renderer, always with the stamp face type.
 */
using JalsaTia.Common.Avatar.Presentation.View;
using JalsaTia.Common.Avatar.Application.Enumerate;
using JalsaTia.Common.Avatar.Domain.Model;
using UnityEngine;

namespace JalsaTia.Soltadex.Presentation.View.Stamp
{
	public class StampRenderer : MonoBehaviour
	{
		public SimpleAvatarRenderer AvatarRenderer;
		public void Render(AvatarModel avatar)
		{
			AvatarRenderer.Render(avatar, FaceType.Stamp);
		}
	}
}
