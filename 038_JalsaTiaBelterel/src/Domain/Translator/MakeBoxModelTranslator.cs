/*
 * Converts a make box entity into a MakeBoxModel by copying its make type and its two images and
 * taking the item name from whichever concrete entity type it is. The name is passed on as a plain
 * Enum, so one model type can hold names from five different name fields.
 */
using System;
using CAFU.Core.Domain.Translator;
using JalsaTia.Belterel.Data.Entity.Cosmetics;
using JalsaTia.Belterel.Data.Entity.MakeBox;
using JalsaTia.Belterel.Domain.UseCase.MakeBox;

namespace JalsaTia.Belterel.Domain.Translator
{
    public class MakeBoxModelTranslator : IMakeBoxModelTranslator
    {
        public MakeBoxModelTranslator()
        {
        }

        public IMakeBoxModel Translate(IMakeBoxEntity entity)
        {
            return new MakeBoxModel(entity.MakeType, GetMakeName(entity), entity.MakeIconImage, entity.CosmeticsImage);
        }

        /// <summary>
        /// Checks the concrete types in order and returns the name field of the first match; any
        /// other IMakeBoxEntity implementation throws ArgumentException, so each new entity type
        /// must be added here.
        /// </summary>
        private Enum GetMakeName(IMakeBoxEntity entity)
        {
            if (entity is MakeBoxCheeksEntity)
                return ((MakeBoxCheeksEntity)entity).CheeksName;

            if (entity is MakeBoxEyeblowsEntity)
                return ((MakeBoxEyeblowsEntity)entity).EyeblowsName;

            if (entity is MakeBoxEyesEntity)
                return ((MakeBoxEyesEntity)entity).EyesName;

            if (entity is MakeBoxLipsEntity)
                return ((MakeBoxLipsEntity)entity).LipsName;

            if (entity is MakeBoxStickersEntity)
                return ((MakeBoxStickersEntity)entity).StickersName;

            throw new ArgumentException("Unknown make box entity", "entity");
        }
    }
}
