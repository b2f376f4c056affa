/*
 * Turns banner entities into banner models, singly or as a list. The models hold Uri and DateTime
 * values where the entities hold strings.
 */
using System.Collections.Generic;
using JalsaTia.Common.Advertise.Data.Entity;
using JalsaTia.Common.Advertise.Domain.Model;
using CAFU.Core.Domain.Translator;

namespace JalsaTia.Common.Advertise.Domain.Translator
{
    public interface IBannerModelTranslator :
        IModelTranslator<IBannerEntity, IBannerModel>
    {
        List<IBannerModel> TranslateList(List<IBannerEntity> entityList);
    }
}
