/*
 * Turns a support voice list entity into a voice model.
 */
using System.Linq;
using CAFU.Core.Domain.Model;
using CAFU.Core.Domain.Translator;
using JalsaTia.Galrodex.Data.Entity;
using JalsaTia.Galrodex.Domain.Model;
using UnityEngine;

namespace JalsaTia.Galrodex.Domain.Translator
{


    public class ZiplocSupportVoiceTranslator : IModelTranslator<ZiplocSupportVoiceListEntity, IZiplocSupportVoiceModel>
    {
        public IZiplocSupportVoiceModel Translate(ZiplocSupportVoiceListEntity ziplocSupportVoiceListEntity)
        {
            // ToArray copies the entity's list into a new array, so later changes to that list do
            // not show up in the model.
            return new ZiplocSupportVoiceModel(ziplocSupportVoiceListEntity.List.ToArray());
        }
    }
}
