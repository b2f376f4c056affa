/*
 * Draws one stamp by passing the given avatar model to SimpleAvatarRenderer with the default
 * FaceType value, so stamps do not choose a face type.
 */
using CAFU.Core.Presentation.View;
using JalsaTia.Common.Avatar.Application.Enumerate;
using JalsaTia.Common.Avatar.Domain.Model;
using JalsaTia.Common.Avatar.Presentation.Presenter;
using JalsaTia.Common.Avatar.Presentation.View;
using UnityEngine;

namespace JalsaTia.Soltadex.Presentation.Prototype.View.StampNote
{
    public class StampRenderer : MonoBehaviour
    {
        public SimpleAvatarRenderer AvatarRenderer;

        public void Render(AvatarModel avatar)
        {
            this.AvatarRenderer.Render(avatar, default(FaceType));
        }
    }
}
