/*
 * Builds the view model for a dosage form by handing the form type and a loader for its image
 * entity to a translator. The Factory must set both the translator and the image repository before
 * GetDosageFormModel is called.
 */
using CAFU.Core.Domain.Translator;
using CAFU.Core.Domain.UseCase;
using CAFU.Generics.Data.Entity;
using CAFU.Generics.Domain.Repository;
using JalsaTia.SolraRio.Domain.Enumerates;
using JalsaTia.SolraRio.Domain.Model;
using JalsaTia.SolraRio.Domain.Repository;
using JalsaTia.SolraRio.Domain.Translator;
using JalsaTia.SolraRio.Data.Entity;

namespace JalsaTia.SolraRio.Domain.UseCase
{
    public class DosageFormUseCase
        : IUseCase
    {
        private DosageFormTranslator DosageFormTranslator                   { get; set; }

        private IGenericRepository<DosageFormImageEntityList> DosageFormImageRepository { get; set; }

        public IDosageFormModel GetDosageFormModel(DosageFormType dosageFormType)
        {
            // The image is passed as a delegate, so the repository is read only when, and if, the
            // translator invokes it, looking up the child entity keyed by dosageFormType.
            return DosageFormTranslator.Translate(
                dosageFormType,
                () => DosageFormImageRepository.GetEntity().GetChildEntity(dosageFormType)
            );
        }
        
        public class Factory
            : DefaultUseCaseFactory<DosageFormUseCase>
        {
            protected override void Initialize(DosageFormUseCase instance)
            {
                base.Initialize(instance);

                instance.DosageFormTranslator = new DefaultTranslatorFactory<DosageFormTranslator>().Create();
                instance.DosageFormImageRepository    = new GenericRepository<DosageFormImageEntityList>.Factory().Create();
            }
        }
    }
}
