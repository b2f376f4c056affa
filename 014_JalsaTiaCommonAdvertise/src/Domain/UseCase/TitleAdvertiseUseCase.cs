/*
 * Title variant of the advertise use case. Registration builds a TitleAdvertiseActionModel and
 * stores it in both a typed field and the base field, so the inherited getters and banner click
 * work through it. Its factory is declared new so that it creates this type rather than the base
 * use case.
 */
using CAFU.Core.Domain.UseCase;
using CAFU.Core.Utility;
using CAFU.Timeline.Domain.UseCase;
using static JalsaTia.Common.Advertise.Domain.Enumerates.TimelineName;
using JalsaTia.Common.Advertise.Domain.Model;
using JalsaTia.Common.Advertise.Domain.Repository;
using System;

namespace JalsaTia.Common.Advertise.Domain.UseCase
{
    public class TitleAdvertiseUseCase : AdvertiseUseCase, ITitleAdvertiseUseCase
    {
        public new class Factory : DefaultUseCaseFactory<TitleAdvertiseUseCase> {}

        private ITitleAdvertiseActionModel TitleAdvertiseActionModel { get; set; }

        public override void RegisterAdvertiseAction(string placeCode, Action onBannerClick, string pavilionName, string triggerName)
        {
            TitleAdvertiseActionModel = new TitleAdvertiseActionModel(placeCode, onBannerClick, pavilionName, triggerName);
            AdvertiseActionModel = TitleAdvertiseActionModel;
        }
    }
}
