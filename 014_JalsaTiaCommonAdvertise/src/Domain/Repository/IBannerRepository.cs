/*
 * Declares how banner entities are fetched as observables, either all of them or only those for
 * one placement code. The results are raw entities whose URLs and dates are still strings.
 */
using System;
using System.Collections.Generic;
using JalsaTia.Common.Advertise.Data.DataStore;
using JalsaTia.Common.Advertise.Data.Entity;
using JalsaTia.Common.Advertise.Domain.Model;
using JalsaTia.Common.Advertise.Domain.Translator;
using UniRx;
using UnityEngine;
using CAFU.Core.Domain.Repository;

namespace JalsaTia.Common.Advertise.Domain.Repository
{
    public interface IBannerRepository : CAFU.Core.Domain.Repository.IRepository
    {
        IObservable<List<IBannerEntity>> FindAllAsObservable();

        IObservable<List<IBannerEntity>> FindAllByPlaceCodeAsObservable(string placeCode);
    }
}
