/*
 * Gives a record screen read-only access to the prescription's dosage form and dosage. Both values
 * are read from a PrescriptionRepository that the factory creates.
 */
using CAFU.Core.Domain.UseCase;
using JalsaTia.SolraRio.Domain.Enumerates;
using JalsaTia.SolraRio.Domain.Repository;

namespace JalsaTia.SolraRio.Domain.UseCase
{
    public class ShowDosageRecordUseCase : IUseCase
    {
        #region Factory

        public class Factory : DefaultUseCaseFactory<ShowDosageRecordUseCase>
        {
            protected override void Initialize(ShowDosageRecordUseCase instance)
            {
                base.Initialize(instance);
                instance.PrescriptionRepository = new PrescriptionRepository.Factory().Create();

                instance.Initialize();
            }
        }

        #endregion

        #region プロパティ

        private PrescriptionRepository PrescriptionRepository { get; set; }

        /// <summary>
        /// Both properties read the repository on every access and store nothing here, so they
        /// reflect whatever the repository holds at that moment.
        /// </summary>
        public DosageFormType DosageFormType
        {
            get { return PrescriptionRepository.DosageFormType; }
        }

        public DosageType DosageType
        {
            get { return PrescriptionRepository.DosageType; }
        }

        #endregion

        #region 初期化

        private void Initialize()
        {
        }

        #endregion
    }
}
