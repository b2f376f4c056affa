/*
 * Builds a dosage form model from a form type and a function that supplies the image entity,
 * passing the entity's Value on lazily.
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
    /// 剤型のトランスレーターです。
    /// </summary>
    public class DosageFormTranslator : IModelTranslator<DosageFormType, System.Func<DosageFormImageEntity>, IDosageFormModel>
    {
        public IDosageFormModel Translate(DosageFormType entity1, System.Func<DosageFormImageEntity> entity2)
        {
            // The lambda defers calling entity2, so the image entity is not fetched during
            // translation.
            return new DosageFormModel(entity1, () => entity2().Value);
        }
    }
}
