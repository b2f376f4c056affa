/*
 * Produces the model for a dosage type from the type itself and its image entity, using a
 * translator and an image repository that are both created in the Factory.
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
    public class DosageUseCase
        : IUseCase
    {
        private DosageTranslator DosageTranslator          { get; set; }

        private IGenericRepository<DosageImageEntityList> DosageImageRepository { get; set; }

        public IDosageModel GetDosageModel(DosageType dosageType)
        {
            // The lambda defers the repository lookup: GetChildEntity(dosageType) runs only if the
            // translator calls it, so the image entity is read at that moment rather than at this
            // line.
            return DosageTranslator.Translate(
                dosageType,
                () => DosageImageRepository.GetEntity().GetChildEntity(dosageType)
            );
        }
        
        public class Factory
            : DefaultUseCaseFactory<DosageUseCase>
        {
            protected override void Initialize(DosageUseCase instance)
            {
                base.Initialize(instance);

                instance.DosageTranslator = new DefaultTranslatorFactory<DosageTranslator>().Create();
                instance.DosageImageRepository    = new GenericRepository<DosageImageEntityList>.Factory().Create();
            }
        }
    }
}
