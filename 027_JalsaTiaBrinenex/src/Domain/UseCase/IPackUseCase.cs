/*
 * Declares the shared pack operations: listing packs, choosing one directly or at random, reading
 * or clearing the choice, and observing changes both to the selected pack and to whether any pack
 * is selected.
 */
using CAFU.Core.Domain.UseCase;
using Data.DataStore;
using JalsaTia.Brinenex.Domain.Model;
using System;
using System.Collections.Generic;
using UnityEngine;
using JalsaTia.Brinenex.Data.DataStore;

namespace JalsaTia.Brinenex.Domain.UseCase
{
    public interface IPackUseCase : ISingletonUseCase
    {
        IEnumerable<IPackModel> GetPackModelList();

        IObservable<bool> OnChangePackSelectionStateAsObservable();

        IObservable<IPackModel> OnChangeSelectedPackAsObservable();

        void SelectPack(IPackModel packModel);

        void SelectPackRandomly();

        IPackModel GetSelectedPackModel();

        void ClearPack();
    }
}
