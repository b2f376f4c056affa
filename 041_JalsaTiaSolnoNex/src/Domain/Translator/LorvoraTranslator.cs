/*
 * Builds a lorvora model from its type and four entity getters. Each getter is wrapped in a lambda
 * that calls it again and reads the entity's value only when the model asks for that value. The
 * flake appearance getter is called separately for the flake type and for the flake color.
 */
using System;
using CAFU.Core.Domain.Translator;
using JalsaTia.SolnoNex.Data.Entity;
using JalsaTia.SolnoNex.Domain.Enumerates;
using JalsaTia.SolnoNex.Domain.Model;

namespace JalsaTia.SolnoNex.Domain.Translator
{
    public class LorvoraTranslator : IModelTranslator<LorvoraType, Func<LorvoraPackageDeformationImageEntity>, Func<LorvoraPackageRealImageEntity>, Func<LorvoraFlakeAppearanceEntity>, Func<LorvoraFlakeParticleImageEntity>, ILorvoraModel>
    {
        public ILorvoraModel Translate(LorvoraType entity1, Func<LorvoraPackageDeformationImageEntity> entity2, Func<LorvoraPackageRealImageEntity> entity3, Func<LorvoraFlakeAppearanceEntity> entity4, Func<LorvoraFlakeParticleImageEntity> entity5)
            => new LorvoraModel(entity1, () => entity2().Value, () => entity3().Value, () => entity4().Value.FlakeType, () => entity4().Value.FlakeColor, () => entity5().Value);
    }
}
