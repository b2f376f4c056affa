/*
 * Returns the background texture for a game level. It reads a list of level-to-texture pairs from
 * a repository that the factory creates.
 */
using CAFU.Core.Domain.UseCase;
using CAFU.Generics.Domain.Repository;
using JalsaTia.Torralia.Application.Enumerate;
using JalsaTia.Torralia.Data.Entity;
using UnityEngine;

namespace JalsaTia.Torralia.Domain.UseCase
{
    public class GameBackgroundUseCase : IGameBackgroundUseCase
    {
        void Initialize()
        {

        }

        private IGenericRepository<GameBackgroundTexturePairEntityList> BackgroundImagePairEntityRepository { get; set; }

        public Texture GetBackgroundTexture(GameLevel gameLevel)
        {
            // GetChildEntity picks the pair keyed by the level, and its Value holds the texture.
            // What happens when a level has no pair depends on GetChildEntity.
            return BackgroundImagePairEntityRepository.GetEntity().GetChildEntity(gameLevel).Value.Texture;
        }

        public class Factory : DefaultUseCaseFactory<GameBackgroundUseCase>
        {
            protected override void Initialize(GameBackgroundUseCase instance)
            {
                base.Initialize(instance);
                instance.BackgroundImagePairEntityRepository = new GenericRepository<GameBackgroundTexturePairEntityList>.Factory().Create();
                instance.Initialize();
            }
        }
    }
}
