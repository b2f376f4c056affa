/*
 * Copies a timer entity's time, rush time and step spawn times into a new timer model, passing
 * them by position to the constructor in that order.
 */
using CAFU.Core.Domain.Model;
using CAFU.Core.Domain.Translator;
using JalsaTia.Galrodex.Data.Entity;
using JalsaTia.Galrodex.Domain.Model;
using UnityEngine;

namespace JalsaTia.Galrodex.Domain.Translator
{
    public class ZiplocTimerTranslator : IModelTranslator<ZiplocTimerEntity, IZiplocTimerModel>
    {
        public IZiplocTimerModel Translate(ZiplocTimerEntity ziplocTimerEntity)
        {
            return new ZiplocTimerModel(ziplocTimerEntity.Time, ziplocTimerEntity.RushTime, ziplocTimerEntity.StepSpawnTimes);
        }
    }
}
