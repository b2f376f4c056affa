/*
 * Declares a singleton use case. One part of the app registers a banner model plus the placement
 * code, tap callback and analytics strings through it. The advertise scenes then read these values
 * back and trigger the tap through it.
 */
using System;
using JalsaTia.Common.Advertise.Domain.Model;
using CAFU.Core.Domain.UseCase;
using JalsaTia.Common.Advertise.Domain.Enumerates;

namespace JalsaTia.Common.Advertise.Domain.UseCase
{
    public interface IAdvertiseUseCase :
        ISingletonUseCase
    {
        void RegisterBannerModel(IBannerModel bannerModel);

        void RegisterAdvertiseAction(
            string placeCode,
            Action onBannerClick,
            string pavilionName,
            string triggerName);

        IBannerModel GetBannerModel();

        string GetPlaceCode();

        void OnBannerClick();

        string GetPavilionName();

        string GetTriggerName();

        int GetBannerId();
    }
}
