/*
 * Builds a banner model list from a pavilions entity. It takes separate loaders for small and
 * large images, so each image entity's texture comes from an observable.
 */
using CAFU.Core.Domain.Translator;
using System;
using JalsaTia.Top.Data.Entity;
using JalsaTia.Top.Domain.Model;
using UnityEngine;

namespace JalsaTia.Top.Domain.Translator
{
    public interface IPavilionListModelTranslator : ITranslator
    {
        IPavilionBannerModelListModel Translate(IPavilionsEntity entity, Func<IImageEntity, IObservable<Texture2D>> loadSmallImageDelegate, Func<IImageEntity, IObservable<Texture2D>> loadLargeImageDelegate);
    }
}
