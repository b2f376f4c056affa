/*
 * Tracks the progress of ointment mixing as an enum value kept in a generic state model, and
 * exposes the current value, a change stream and the transitions. Prepare sets Prepared, Mix steps
 * to the enum member whose value is one higher than the current one, and Finish sets Finished.
 * Mixing is allowed in any state except None and Finished. The Factory has to run Initialize,
 * which creates the model, before any member is used.
 */
using UniRx;
using System;
using CAFU.Core.Domain.Repository;
using CAFU.Generics.Domain.Model;
using JalsaTia.SolraRio.Domain.Enumerates;

namespace JalsaTia.SolraRio.Domain.Repository
{
    /// <summary>
    /// 軟膏混合のリポジトリです。
    /// </summary>
    public class OintmentMixRepository : IRepository
    {
        public OintmentMixRepository()
        {
        }

        /// <summary>
        /// Null until Initialize runs, so every member below depends on the Factory having built
        /// the instance.
        /// </summary>
        IGenericStateModel<OintmentMixingStatusType> OintmentMixingStatusModel { get; set; }

        /// <summary>
        /// 軟膏混合状態を返します。
        /// </summary>
        /// <value>軟膏混合状態</value>
        public OintmentMixingStatusType OintmentMixingStatus
        {
            get { return OintmentMixingStatusModel.GetCurrent(); }
        }

        /// <summary>
        /// 軟膏混合を監視します。
        /// </summary>
        public IObservable<OintmentMixingStatusType> OnMixingObservable()
        {
            // Subscribers are notified through the model's change stream each time Prepare, Mix or
            // Finish changes the state.
            return OintmentMixingStatusModel.OnChangeAsObservable();
        }

        /// <summary>
        /// 軟膏を混合できるかを返します。
        /// </summary>
        /// <value>混合可能判定</value>
        public bool CanMixing
        {
            // True for Prepared and for every intermediate step, and false before Prepare and
            // after Finish.
            get { return OintmentMixingStatus != OintmentMixingStatusType.None && OintmentMixingStatus != OintmentMixingStatusType.Finished; }
        }

        /// <summary>
        /// 軟膏混合を準備します。
        /// </summary>
        public void Prepare()
        {
            OintmentMixingStatusModel.Change(OintmentMixingStatusType.Prepared);
        }

        /// <summary>
        /// 軟膏混合をします。
        /// </summary>
        public void Mix()
        {
            // Adds one to the numeric value of the enum, so the steps follow the declaration order
            // of OintmentMixingStatusType; for example, from Prepared it moves to whichever
            // member's value is one greater. No bound is checked here.
            OintmentMixingStatusModel.Change(OintmentMixingStatusModel.GetCurrent() + 1);
        }

        /// <summary>
        /// 軟膏混合を終了します。
        /// </summary>
        public void Finish()
        {
            OintmentMixingStatusModel.Change(OintmentMixingStatusType.Finished);
        }

        void Initialize()
        {
            OintmentMixingStatusModel = new GenericStateModel<OintmentMixingStatusType>();
        }


        public class Factory : DefaultRepositoryFactory<OintmentMixRepository>
        {
            protected override void Initialize(OintmentMixRepository instance)
            {
                base.Initialize(instance);
                instance.Initialize();
            }
        }
    }
}
