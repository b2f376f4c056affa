/*
 * Keeps the banner model and the action settings of one advertise screen, and answers the screen's
 * queries and clicks from them. RegisterBannerModel and RegisterAdvertiseAction must be called
 * before the getters: until then the fields are null, and GetPlaceCode, GetBannerId and the others
 * throw NullReferenceException. Subclasses override RegisterAdvertiseAction to install richer
 * action models.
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
    public class AdvertiseUseCase : IAdvertiseUseCase
    {
        public class Factory : DefaultUseCaseFactory<AdvertiseUseCase> {}

        private IBannerModel BannerModel { get; set; }
        /// <summary>
        /// Subclasses may set the action model but cannot read it back, so they keep their own
        /// typed reference for any extra callbacks.
        /// </summary>
        protected IAdvertiseActionModel AdvertiseActionModel { private get; set; }

        public void RegisterBannerModel(IBannerModel bannerModel)
        {
            BannerModel = bannerModel;
        }

        public virtual void RegisterAdvertiseAction(string placeCode, Action onBannerClick, string pavilionName, string triggerName)
        {
            AdvertiseActionModel = new AdvertiseActionModel(placeCode, onBannerClick, pavilionName, triggerName);
        }

        public IBannerModel GetBannerModel()
        {
            return BannerModel;
        }

        public string GetPlaceCode()
        {
            return AdvertiseActionModel.PlaceCode;
        }

        public void OnBannerClick()
        {
            AdvertiseActionModel.OnBannerClick();
        }

        public string GetPavilionName()
        {
            return AdvertiseActionModel.PavilionName;
        }

        public string GetTriggerName()
        {
            return AdvertiseActionModel.TriggerName;
        }

        public int GetBannerId()
        {
            return BannerModel.Id;
        }
    }
}
