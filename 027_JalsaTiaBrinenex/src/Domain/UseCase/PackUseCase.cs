/*
 * Tracks which pack the player has chosen and whether a choice has been made, exposing both as
 * observables. The factory wires a generic repository for the pack list entity, a translator, and
 * two models. GetPackModelList reads the entity's key/value list and translates each value into a
 * pack model. SelectPack stores the pack before raising the selection flag, and ClearPack empties
 * it before lowering the flag, so subscribers to the pack see the new value before the flag
 * changes.
 */
using System;
using System.Linq;
using CAFU.Core.Domain.Model;
using CAFU.Core.Domain.UseCase;
using CAFU.Generics.Data.DataStore;
using CAFU.Generics.Domain.Repository;
using ExtraLinq;
using JalsaTia.Brinenex.Data.Entity;
using JalsaTia.Brinenex.Domain.Model;
using JalsaTia.Brinenex.Domain.Translator;
using UniRx;


namespace JalsaTia.Brinenex.Domain.UseCase
{
    public class PackUseCase : IPackUseCase
    {
        public class Factory : DefaultUseCaseFactory<PackUseCase>
        {
            protected override void Initialize(PackUseCase instance)
            {
                base.Initialize(instance);

                instance.PackListRepository = new GenericRepository<PackListEntity, GenericEntityContainerDataStore.DefaultResolver>.Factory()
                    .Create();
                instance.PackModelTranslator = new PackModelTranslator();
                instance.SelectedPackModel = new DefaultModelFactory<SelectedPackModel>().Create();
                instance.PackSelectionStateModel = new DefaultModelFactory<PackSelectionStateModel>().Create();
            }
        }

        private IGenericRepository<PackListEntity> PackListRepository { get; set; }
        private PackModelTranslator PackModelTranslator { get; set; }
        private SelectedPackModel SelectedPackModel { get; set; }
        private PackSelectionStateModel PackSelectionStateModel { get; set; }

        public System.Collections.Generic.IEnumerable<IPackModel> GetPackModelList()
        {
            // Only the pair values are translated and the keys are dropped; ToList translates
            // every entry on each call.
            return PackListRepository.GetEntity().List.Select(packPair => PackModelTranslator.Translate(packPair.Value)).ToList();
        }

        public IObservable<bool> OnChangePackSelectionStateAsObservable()
        {
            return PackSelectionStateModel.SelectionState.AsObservable();
        }

        public IObservable<IPackModel> OnChangeSelectedPackAsObservable()
        {
            return SelectedPackModel.PackModel.AsObservable();
        }

        public void SelectPack(IPackModel packModel)
        {
            SelectedPackModel.PackModel.Value = packModel;
            PackSelectionStateModel.SelectionState.Value = true;
        }

        public void SelectPackRandomly()
        {
            SelectPack(GetRandomPackModel());
        }
        
        public IPackModel GetSelectedPackModel()
        {
            // An empty selection is filled with a random pack, so later calls return that same
            // pack; the selection flag is left unchanged here, unlike in SelectPack.
            if (SelectedPackModel.PackModel.Value is null)
            {
                SelectedPackModel.PackModel.Value = GetRandomPackModel();
            }
            return SelectedPackModel.PackModel.Value;
        }

        public void ClearPack()
        {
            SelectedPackModel.PackModel.Value = null;
            PackSelectionStateModel.SelectionState.Value = false;
        }

        private IPackModel GetRandomPackModel()
        {
            // GetPackModelList is typed as IEnumerable, so it is turned into a list before Random
            // picks from it.
            return GetPackModelList().ToList().Random();
        }
    }
}
