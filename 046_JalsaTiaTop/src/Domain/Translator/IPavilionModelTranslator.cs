/*
 * Builds one pavilion banner model from its entity, observables of its small and large textures, a
 * downloadable project context and an index, all supplied by the caller.
 */
using CAFU.Core.Domain.Translator;
using System;
using JalsaTia.Top.Data.Entity;
using JalsaTia.Top.Domain.Model;
using UnityEngine;
using UnityModule.AssetBundleManagement;

namespace JalsaTia.Top.Domain.Translator
{
    public interface IPavilionModelTranslator : ITranslator
    {
        IPavilionBannerModel Translate(IPavilionEntity pavilionEntity, IObservable<Texture2D> smallImageObservable, IObservable<Texture2D> largeImageObservable, IDownloadableProjectContext projectContext, int index);
    }
}
