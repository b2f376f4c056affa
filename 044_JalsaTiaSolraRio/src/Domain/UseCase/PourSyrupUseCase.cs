/*
 * Keeps the syrup task's current vessel and pour progress in two state models and exposes their
 * changes as observables. Each Prepare method selects the vessel to pour from and resets the pour
 * progress. Each PourSyrup call then advances the progress by one step.
 */
using System;
using CAFU.Core.Domain.UseCase;
using CAFU.Generics.Domain.Model;
using JalsaTia.SolraRio.Domain.Enumerates;
using UniRx;

namespace JalsaTia.SolraRio.Domain.UseCase
{
    public class PourSyrupUseCase : IUseCase
    {
        #region Factory

        public class Factory : DefaultUseCaseFactory<PourSyrupUseCase>
        {
            protected override void Initialize(PourSyrupUseCase instance)
            {
                base.Initialize(instance);
                instance.VesselModel = new GenericStateModel<SyrupVesselType>();
                instance.PourStateModel = new GenericStateModel<SyrupPourStateType>();

                instance.Initialize();
            }
        }

        #endregion

        #region プロパティ

        private IGenericStateModel<SyrupVesselType> VesselModel { get; set; }

        public SyrupVesselType CurrentVesselType
        {
            get { return VesselModel.GetCurrent(); }
        }

        public IObservable<SyrupVesselType> OnPrepareFillSyrupObservable()
        {
            return VesselModel.OnChangeAsObservable();
        }

        private IGenericStateModel<SyrupPourStateType> PourStateModel { get; set; }

        public IObservable<SyrupPourStateType> OnChangePourStateObservable()
        {
            return PourStateModel.OnChangeAsObservable();
        }

        #endregion

        #region 準備

        /// <summary>
        /// Filling the cylinder pours from the bottle, so the bottle becomes the current vessel;
        /// the next method likewise pours from the cylinder into the container.
        /// </summary>
        public void PrepareFillSyrupToCylinder()
        {
            VesselModel.Change(SyrupVesselType.Bottle, false);
            PourStateModel.Reset();
        }

        public void PrepareFillSyrupToContainer()
        {
            VesselModel.Change(SyrupVesselType.Cylinder, false);
            PourStateModel.Reset();
        }

        #endregion

        #region シロップを注ぐ

        public void PourSyrup()
        {
            // Adds one to the enum's underlying value; e.g. a current state whose value is 0
            // becomes the member with value 1.
            PourStateModel.Change(PourStateModel.GetCurrent() + 1, false);
        }

        #endregion

        #region 初期化

        private void Initialize()
        {
        }

        #endregion
    }
}
