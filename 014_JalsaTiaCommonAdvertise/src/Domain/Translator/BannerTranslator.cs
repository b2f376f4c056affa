/*
 * Converts raw banner entities into BannerModel instances, parsing the URL strings into Uri and
 * the date strings into DateTime; constructing each model also starts its asset downloads.
 */
using System.Collections.Generic;
using System.Linq;
using JalsaTia.Common.Advertise.Data.Entity;
using UnityEngine;
using JalsaTia.Common.Advertise.Domain.Model;
using CAFU.Core.Domain.Translator;
using CAFU.Core.Utility;
using System;

namespace JalsaTia.Common.Advertise.Domain.Translator
{
    public class BannerTranslator : IBannerTranslator, IBannerModelTranslator
    {
        public class Factory : DefaultTranslatorFactory<BannerTranslator> {}

        public IBannerModel Translate(IBannerEntity entity)
        {
            return new BannerModel(
                entity.Id,
                entity.Name,
                string.IsNullOrEmpty(entity.ImageURL) ? null : new Uri(entity.ImageURL),
                string.IsNullOrEmpty(entity.IconURL) ? null : new Uri(entity.IconURL),
                string.IsNullOrEmpty(entity.SoundURL) ? null : new Uri(entity.SoundURL),
                string.IsNullOrEmpty(entity.RedirectURL) ? null : new Uri(entity.RedirectURL),
                string.IsNullOrEmpty(entity.EnabledAt) ? new DateTime() : DateTime.Parse(entity.EnabledAt),
                string.IsNullOrEmpty(entity.ExpiredAt) ? new DateTime() : DateTime.Parse(entity.ExpiredAt),
                entity.PlaceCode,
                entity.Interval
            );
        }

        public List<IBannerModel> TranslateList(List<IBannerEntity> entityList)
        {
            // Keeps the list order, and each element builds a model and so starts its downloads.
            return entityList.Select(Translate).ToList();
        }
    }
}
