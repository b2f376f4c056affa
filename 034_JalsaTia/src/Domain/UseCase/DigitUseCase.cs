/*
 * Looks up a digit entry in the digit list loaded through a generic repository and returns it as a
 * model. The factory must run first, since it creates both the repository and the translator that
 * GetDigitModel uses.
 */
using System.Linq;
using CAFU.Core.Domain.UseCase;
using CAFU.Core.Utility;
using CAFU.Generics.Data.DataStore;
using CAFU.Generics.Domain.Repository;
using Domain.Model;
using Domain.Translator;
using JalsaTia.Dalrevel.Application.Enumerate;
using JalsaTia.Dalrevel.Data.Entity;

namespace Domain.UseCase
{
    public class DigitUseCase : IDigitUseCase
    {
        public class Factory : DefaultUseCaseFactory<DigitUseCase>
        {
            protected override void Initialize (DigitUseCase instance)
            {
                base.Initialize (instance);
                
                instance.DigitListRepository = new GenericRepository<DigitListEntity, GenericEntityContainerDataStore.DefaultResolver>.Factory ().Create ();
                instance.DigitModelTranslator = new DigitModelTranslator ();
            }
        }
        
        private GenericRepository<DigitListEntity, GenericEntityContainerDataStore.DefaultResolver> DigitListRepository { get; set; }

        private DigitModelTranslator DigitModelTranslator { get; set; }

        public IDigitModel GetDigitModel(int digit)
        {
            // Matches on the entry's Number, not its pair key; First throws
            // InvalidOperationException if no entry has that number and returns the earliest one
            // if several do.
            var entity = DigitListRepository.GetEntity().List.First(x => x.Value.Number == digit).Value;

            return DigitModelTranslator.Translate(entity);
        }
    }
}
