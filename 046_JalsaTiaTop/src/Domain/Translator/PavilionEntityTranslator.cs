/*
 * Converts a pavilion banner model into a pavilion entity by copying its project name and passing
 * the name and URI of its small and large sprite models to an image entity translator that the
 * nested factory creates.
 */
using CAFU.Core.Domain.Translator;
using Domain.Model;
using JalsaTia.Top.Data.Entity;
using JalsaTia.Top.Data.Entity.LocalCache;
using JalsaTia.Top.Domain.Model;
using UnityEngine;
using ModelPavilionBannerModel = JalsaTia.Top.Domain.Model;

namespace JalsaTia.Top.Domain.Translator
{
    public class PavilionEntityTranslator : IPavilionEntityTranslator
    {

        public class Factory : DefaultTranslatorFactory<PavilionEntityTranslator>
        {

            protected override void Initialize(PavilionEntityTranslator instance)
            {
                base.Initialize(instance);
                instance.ImageEntityTranslator = new ImageEntityTranslator.Factory().Create();
            }

        }

        private IImageEntityTranslator ImageEntityTranslator { get; set; }

        /// <summary>
        /// Both SmallSpriteModel and LargeSpriteModel must be non-null, since their Name and
        /// ImageURI are read directly; only name and URI reach the entity.
        /// </summary>
        public IPavilionEntity Translate(IPavilionBannerModel bannerModel)
        {
            return new PavilionEntity()
            {
                ProjectName = bannerModel.ProjectName,
                SmallImageEntity = ImageEntityTranslator.Translate(bannerModel.SmallSpriteModel.Name, bannerModel.SmallSpriteModel.ImageURI, null),
                LargeImageEntity = ImageEntityTranslator.Translate(bannerModel.LargeSpriteModel.Name, bannerModel.LargeSpriteModel.ImageURI, null)
            };
        }

    }
}
