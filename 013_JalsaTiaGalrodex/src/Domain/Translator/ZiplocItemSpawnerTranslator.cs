/*
 * Copies a spawner entity's four settings into a new spawner model, passing them by position in
 * this order: normal span, rush span, normal maximum incorrect count and rush maximum incorrect
 * count.
 */
using CAFU.Core.Domain.Model;
using CAFU.Core.Domain.Translator;
using JalsaTia.Galrodex.Data.Entity;
using JalsaTia.Galrodex.Domain.Model;
using UnityEngine;

namespace JalsaTia.Galrodex.Domain.Translator
{
    public class ZiplocItemSpawnerTranslator : IModelTranslator<ZiplocItemSpawnerEntity, IZiplocItemSpawnerModel>
    {
        public IZiplocItemSpawnerModel Translate(ZiplocItemSpawnerEntity entity)
        {
            return new ZiplocItemSpawnerModel(entity.Span, entity.RushSpan, entity.MaximumIncorrectTimes, entity.RushMaximumIncorrectTimes);
        }
    }
}
