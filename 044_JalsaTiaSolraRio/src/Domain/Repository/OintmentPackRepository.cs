/*
 * Tracks the progress of packing ointment, mirroring the mixing repository. The state lives in a
 * generic state model that Initialize creates, so the Factory must build the instance. Prepare
 * sets Prepared, Pack advances the state by one enum value, and Finish sets Finished. Changes are
 * published through OnPackingObservable. CanPacking is true only between Prepared and Finished,
 * meaning in any state other than None and Finished.
 */
using UniRx;
using System;
using CAFU.Core.Domain.Repository;
using CAFU.Generics.Domain.Model;
using JalsaTia.SolraRio.Domain.Enumerates;

namespace JalsaTia.SolraRio.Domain.Repository
{
    /// <summary>
    /// 軟膏詰めのリポジトリです。
    /// </summary>
    public class OintmentPackRepository : IRepository
    {
        public OintmentPackRepository()
        {
        }

        /// <summary>
        /// Assigned only in Initialize; reading OintmentPackingStatus or calling any transition
        /// before that throws NullReferenceException.
        /// </summary>
        IGenericStateModel<OintmentPackingStatusType> OintmentPackingStatusModel { get; set; }

        /// <summary>
        /// 軟膏詰め状態を返します。
        /// </summary>
        /// <value>軟膏詰め状態</value>
        public OintmentPackingStatusType OintmentPackingStatus
        {
            get { return OintmentPackingStatusModel.GetCurrent(); }
        }

        /// <summary>
        /// 軟膏詰めを監視します。
        /// </summary>
        public IObservable<OintmentPackingStatusType> OnPackingObservable()
        {
            return OintmentPackingStatusModel.OnChangeAsObservable();
        }

        /// <summary>
        /// 軟膏を詰めできるかを返します。
        /// </summary>
        /// <value>詰め可能判定</value>
        public bool CanPacking
        {
            // Any state apart from None and Finished allows packing, so the intermediate steps
            // reached by Pack count as packable.
            get { return OintmentPackingStatus != OintmentPackingStatusType.None && OintmentPackingStatus != OintmentPackingStatusType.Finished; }
        }

        /// <summary>
        /// 軟膏詰めを準備します。
        /// </summary>
        public void Prepare()
        {
            OintmentPackingStatusModel.Change(OintmentPackingStatusType.Prepared);
        }

        /// <summary>
        /// 軟膏詰めをします。
        /// </summary>
        public void Pack()
        {
            // The next state is the member whose numeric value is one higher than the current one,
            // so the declaration order of OintmentPackingStatusType defines the sequence of steps.
            // Pack does not stop at Finished by itself.
            OintmentPackingStatusModel.Change(OintmentPackingStatusModel.GetCurrent() + 1);
        }

        /// <summary>
        /// 軟膏詰めを終了します。
        /// </summary>
        public void Finish()
        {
            OintmentPackingStatusModel.Change(OintmentPackingStatusType.Finished);
        }

        void Initialize()
        {
            // A fresh model for each repository instance, so packing state is not shared with
            // other instances.
            OintmentPackingStatusModel = new GenericStateModel<OintmentPackingStatusType>();
        }


        public class Factory : DefaultRepositoryFactory<OintmentPackRepository>
        {
            protected override void Initialize(OintmentPackRepository instance)
            {
                base.Initialize(instance);
                instance.Initialize();
            }
        }
    }
}
