/*
 * Supplies data for a family member: the gender from FamilyRepository, and a person model that
 * PersonTranslator builds from the person type, gender, requested face type and image loaders.
 */
using CAFU.Core.Domain.Translator;
using CAFU.Core.Domain.UseCase;
using JalsaTia.SolraRio.Domain.Enumerates;
using JalsaTia.SolraRio.Domain.Model;
using JalsaTia.SolraRio.Domain.Repository;
using JalsaTia.SolraRio.Domain.Translator;
using JalsaTia.SolraRio.Data.Entity;

namespace JalsaTia.SolraRio.Domain.UseCase
{
    public class PersonUseCase
        : IUseCase
    {
        private FamilyRepository FamilyRepository                   { get; set; }

        private PersonTranslator PersonTranslator                   { get; set; }

        public GenderType GetGenderType(PersonType personType)
        {
            return FamilyRepository.GetGenderType(personType);
        }

        public IPersonModel GetPersonModel(PersonType personType, FaceType faceType)
        {
            // Gender is looked up immediately, while the head, face and body images are passed as
            // delegates that read FamilyRepository only when the translator invokes them.
            return PersonTranslator.Translate(
                personType,
                FamilyRepository.GetGenderType(personType),
                faceType,
                () => FamilyRepository.GetHeadImage(personType),
                () => FamilyRepository.GetFaceImage(personType),
                () => FamilyRepository.GetBodyImage(personType)
            );
        }
        
        public class Factory
            : DefaultUseCaseFactory<PersonUseCase>
        {
            protected override void Initialize(PersonUseCase instance)
            {
                base.Initialize(instance);

                // Both fields must be assigned here before GetGenderType or GetPersonModel is
                // called.
                instance.FamilyRepository = new FamilyRepository.Factory().Create();
                instance.PersonTranslator = new DefaultTranslatorFactory<PersonTranslator>().Create();
            }
        }
    }
}
