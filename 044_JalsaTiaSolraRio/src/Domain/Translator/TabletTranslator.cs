/*
 * Builds a tablet model from a tablet type and a function that supplies its image entity,
 * deferring the Value lookup.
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
    /// 錠剤のトランスレーターです。
    /// </summary>
    public class TabletTranslator : IModelTranslator<TabletType, System.Func<TabletImageEntity>, ITabletModel>
    {
        public ITabletModel Translate(TabletType entity1, System.Func<TabletImageEntity> entity2)
        {
            // The image entity is resolved only when the model calls the wrapped function.
            return new TabletModel(entity1, () => entity2().Value);
        }
    }
}
