/*
 * Tracks the wrapping of the dishes in a round and announces when all of them are wrapped. The
 * caller supplies the round list through SetRoundModelList before any OnWrapped call. Each
 * OnWrapped marks one dish as wrapped, then checks the whole list and emits on the shared subject
 * when every dish is done. Wrapped images are translated per dish type on request.
 */
using System;
using CAFU.Core.Domain.Translator;
using CAFU.Core.Domain.UseCase;
using CAFU.Generics.Domain.Repository;
using JalsaTia.Galrodex.Data.Entity;
using JalsaTia.Galrodex.Domain.Enumerates;
using JalsaTia.Galrodex.Domain.Model;
using JalsaTia.Galrodex.Domain.Translator;
using UniRx;

namespace JalsaTia.Galrodex.Domain.UseCase
{
    public class DishWrappingUseCase : IUseCase
    {
        ISubject<Unit> WrappedSubject = new Subject<Unit>();

        IGenericRepository<WrappedImageEntityList> WrappedImageRepository { get; set; }

        WrappedImageTranslator WrappedImageTranslator { get; set; }

        IWrapRoundModelList RoundModelList { get; set; }

        public void SetRoundModelList(IWrapRoundModelList roundModelList)
        {
            RoundModelList = roundModelList;
        }

        public IWrappedImageModel GetWrappedImage(DishType dishType)
        {
            // Reads the repository entity and translates it on every call; nothing is cached.
            return WrappedImageTranslator.Translate(dishType, WrappedImageRepository.GetEntity());
        }

        public void OnWrapped(int index)
        {
            RoundModelList.GetRoundModel(index).DishModel.Wrap();

            // This check runs after every wrap, not only the first time the list becomes complete.
            if (RoundModelList.IsWrappedAll())
            {
                WrappedSubject.OnNext(Unit.Default);
            }
        }

        public IObservable<Unit> OnWrappedAllDishAsObservable()
        {
            return WrappedSubject.AsObservable();
        }
        

        public class Factory : DefaultUseCaseFactory<DishWrappingUseCase>
        {
            protected override void Initialize(DishWrappingUseCase instance)
            {
                base.Initialize(instance);
                instance.WrappedImageRepository = new GenericRepository<WrappedImageEntityList>.Factory().Create();
                instance.WrappedImageTranslator = new DefaultTranslatorFactory<WrappedImageTranslator>().Create();
            }
        }
    }
}
