/*
 * Declares banner loading as a request and a result stream. LoadBannerModel starts loading for a
 * placement code, and the loaded model arrives through the returned observable.
 */
using System;
using JalsaTia.Common.Advertise.Data.DataStore;
using JalsaTia.Common.Advertise.Data.Entity;
using JalsaTia.Common.Advertise.Domain.Translator;
using CAFU.Core.Domain.UseCase;
using JalsaTia.Common.Advertise.Domain.Repository;
using JalsaTia.Common.Advertise.Domain.Model;
using UniRx;

namespace JalsaTia.Common.Advertise.Domain.UseCase
{
    public interface IBannerUseCase : IUseCase
    {
        void LoadBannerModel(string placeCode);

        IObservable<IBannerModel> OnLoadBannerModelAsObservable();
    }
}
