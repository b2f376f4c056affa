/*
 * Backs the pack-choosing book screen. It hands the view the pack list and the selection streams,
 * forwards pack clicks to PackUseCase, and sends the OK and Back buttons to the BookWord and Menu
 * scenes. Every use case is assigned by the nested Factory, so an instance created any other way
 * has null dependencies and its calls would throw.
 */
namespace JalsaTia.Brinenex.Presentation.Presenter
{
    using System;
    using System.Collections.Generic;
    using Domain.Model;
    using Domain.UseCase;
    using Domain.Enumerates;
    using Common.Transition.Domain.UseCase;
    using CAFU.Core.Utility;
    using CAFU.Core.Presentation.Presenter;
    using CAFU.Music.Presentation.Presenter;
    using CAFU.Music.Domain.UseCase;

    public class BookPackagePresenter : IMusicPresenter<MusicName>
    {
        TransitionUseCase TransitionUseCase { get; set; }
        IPackUseCase PackUseCase { get; set; }
        IWordUseCase WordUseCase { get; set; }
        /// <summary>
        /// Public with a private setter to satisfy IMusicPresenter; only the nested Factory can
        /// assign it, because a nested type may reach the private members of its enclosing class.
        /// </summary>
        public IMusicUseCase<MusicName> MusicUseCase { get; private set; }

        public IEnumerable<IPackModel> GetPackModelList()
        {
            return PackUseCase.GetPackModelList();
        }

        public void OnClickButtonOK()
        {
            // OK only navigates. The chosen pack is whatever PackUseCase holds at that moment, as
            // set earlier through OnClickPackSet.
            TransitionUseCase.Transition(SceneName.BookWord.GetFullQualifiedSceneName());
        }

        public IObservable<bool> OnChangePackSelectionStateAsObservable()
        {
            return PackUseCase.OnChangePackSelectionStateAsObservable();
        }

        public IObservable<IPackModel> OnChangeSelectedPackAsObservable()
        {
            return PackUseCase.OnChangeSelectedPackAsObservable();
        }

        public void OnClickPackSet(IPackModel packModel)
        {
            PackUseCase.SelectPack(packModel);
        }

        public void OnClickButtonBack()
        {
            TransitionUseCase.Transition(SceneName.Menu.GetFullQualifiedSceneName());
        }

        public void ClearPack()
        {
            PackUseCase.ClearPack();
        }

        /// <summary>
        /// Creates a fresh use case from each use case's own factory and attaches it to the
        /// presenter.
        /// </summary>
        public class Factory : DefaultPresenterFactory<BookPackagePresenter>
        {
            protected override void Initialize(BookPackagePresenter instance)
            {
                base.Initialize(instance);

                instance.MusicUseCase = new MusicUseCase<MusicName>.Factory().Create();
                instance.TransitionUseCase = new TransitionUseCase.Factory().Create();
                instance.PackUseCase = new PackUseCase.Factory().Create();
                instance.WordUseCase = new WordUseCase.Factory().Create();
            }
        }
    }
}
