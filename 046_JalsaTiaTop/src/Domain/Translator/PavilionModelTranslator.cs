/*
 * Builds a pavilion banner model from a stored pavilion entity, two texture streams and a
 * downloadable project context. Each texture stream is mapped to sprites and cached. It then goes
 * to the image model translator from the nested factory, along with the name and URI of the
 * matching entity image. The banner's Code comes from the context's name, while ProjectName comes
 * from the entity.
 */
using ExtraUniRx;
using CAFU.Core.Domain.Translator;
using Domain.Model;
using JalsaTia.Top.Data.Entity;
using JalsaTia.Top.Domain.Model;
using System;
using UniRx;
using UnityEngine;
using UnityModule.AssetBundleManagement;

namespace JalsaTia.Top.Domain.Translator
{

    public class PavilionModelTranslator : IPavilionModelTranslator
    {

        public class Factory : DefaultTranslatorFactory<PavilionModelTranslator>
        {

            protected override void Initialize(PavilionModelTranslator instance)
            {
                base.Initialize(instance);
                instance.ImageModelTranslator = new ImageModelTranslator.Factory().Create();
            }

        }

        private IImageModelTranslator ImageModelTranslator { get; set; }


        /// <summary>
        /// The index is passed through unchanged as the banner's Index. The entity's small and
        /// large image entities must both be set, since they are read directly.
        /// </summary>
        public IPavilionBannerModel Translate(IPavilionEntity pavilionEntity, IObservable<Texture2D> smallImageObservable, IObservable<Texture2D> largeImageObservable, IDownloadableProjectContext projectContext, int index)
        {
            return new PavilionBannerModel()
            {
                Index = index,
                ProjectName = pavilionEntity.ProjectName,
                Code = projectContext.Name,
                SmallSpriteModel = ImageModelTranslator.Translate(pavilionEntity.SmallImageEntity.Name,
                                                         pavilionEntity.SmallImageEntity.GetImageURI(),
                                                         smallImageObservable
                                                         .Select(CreateSpriteFromTexture)
                                                         .Cache()),
                LargeSpriteModel = ImageModelTranslator.Translate(pavilionEntity.LargeImageEntity.Name,
                                                         pavilionEntity.LargeImageEntity.GetImageURI(),
                                                         largeImageObservable
                                                         .Select(CreateSpriteFromTexture)
                                                         .Cache())

            };
        }

        /// <summary>
        /// The rect covers the whole texture and the pivot is centered: a 256x128 texture gives the
        /// rect (0, 0, 256, 128) and the pivot (0.5, 0.5). This runs once for each texture a stream
        /// emits.
        /// </summary>
        private static Sprite CreateSpriteFromTexture(Texture2D texture2D)
        {
            return Sprite.Create(texture2D, new Rect(Vector2.zero, new Vector2(texture2D.width, texture2D.height)), Vector2.one / 2);
        }

    }
}
