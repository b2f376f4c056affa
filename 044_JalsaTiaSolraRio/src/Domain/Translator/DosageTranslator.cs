/*
 * Builds a dosage model from a dosage type and a function that supplies its image entity.
 */
using UnityEngine;
using CAFU.Core.Domain.Translator;
using CAFU.Generics.Data.Entity;
using JalsaTia.SolraRio.Data.Entity;
using JalsaTia.SolraRio.Domain.Model;
using JalsaTia.SolraRio.Domain.Enumerates;

namespace JalsaTia.SolraRio.Domain.Translator
{
    /// <summary>
    /// 服用量のトランスレーターです。
    /// </summary>
    public class DosageTranslator : IModelTranslator<DosageType, System.Func<DosageImageEntity>, IDosageModel>
    {
        public IDosageModel Translate(DosageType entity1, System.Func<DosageImageEntity> entity2)
        {
            // Wrapping the call keeps the image lookup lazy until the model reads it.
            return new DosageModel(entity1, () => entity2().Value);
        }
    }
}
