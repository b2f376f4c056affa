/*
 * Stores a single texture for the avatar render and hands back the last one stored.
 * GetAvatarRenderTexture returns null until AddAvatarRenderTexture has been called.
 */
using UnityEngine;
using CAFU.Core.Domain.UseCase;

namespace JalsaTia.Belterel.Domain.UseCase
{
    public class AvatarRenderTextureUseCase : IAvatarRenderTextureUseCase
    {
        private Texture AvatarRenderTexture { get; set; }

        /// <summary>
        /// Each call replaces the previous texture, and nothing from earlier calls is kept.
        /// </summary>
        public void AddAvatarRenderTexture(Texture texture)
        {
            AvatarRenderTexture = texture;
        }

        public Texture GetAvatarRenderTexture()
        {
            return AvatarRenderTexture;
        }

        private void Initialize()
        {
        }

        /// <summary>
        /// The factory runs the base initialization and then the instance's own Initialize.
        /// </summary>
        public class Factory : DefaultUseCaseFactory<AvatarRenderTextureUseCase>
        {
            protected override void Initialize(AvatarRenderTextureUseCase instance)
            {
                base.Initialize(instance);

                instance.Initialize();
            }
        }
    }
}
