/*
 * Looks up the sample voice for a word type in a sample voice list, which is loaded through a
 * generic repository that the factory creates.
 */
using CAFU.Core.Domain.UseCase;
using CAFU.Generics.Data.Entity;
using CAFU.Generics.Domain.Repository;
using JalsaTia.Brinenex.Data.Entity;
using JalsaTia.Brinenex.Domain.Enumerates;

namespace JalsaTia.Brinenex.Domain.UseCase
{
    public class SampleVoiceUseCase : ISingletonUseCase
    {
        public class Factory : DefaultUseCaseFactory<SampleVoiceUseCase>
        {
            protected override void Initialize(SampleVoiceUseCase instance)
            {
                base.Initialize(instance);

                instance.SampleVoiceListRepository = new GenericRepository<SampleVoiceList, CAFU.Generics.Data.DataStore.GenericEntityContainerDataStore.DefaultResolver>.Factory().Create();
            }
        }

        private IGenericRepository<SampleVoiceList> SampleVoiceListRepository { get; set; }

        public SampleVoice GetSampleVoice(WordType wordType)
        {
            // The entity is fetched from the repository on every call.
            var entity = SampleVoiceListRepository.GetEntity();
            // GetChildEntity picks the child keyed by the word type, and the entity is returned as
            // is, without translation into a model.
            return entity.GetChildEntity(wordType);
        }
    }
}
