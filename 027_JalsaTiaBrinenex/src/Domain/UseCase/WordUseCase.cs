/*
 * Manages the chosen target word and its pack. PackWordList maps each pack type to the word types
 * it contains, and WordList maps word types to word entities that WordTranslator turns into
 * models. SelectWord and ClearWord update the selected word together with the selection flag.
 * GetSelectedWordModel fills an empty selection with a random word from the whole list without
 * raising the flag. GetSelectedPackType finds the pack that holds the selected word's type, and
 * SelectAnswerWord uses that pack to pick a wrong word.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CAFU.Core.Domain.Model;
using CAFU.Core.Domain.UseCase;
using CAFU.Core.Domain.Translator;
using CAFU.Generics.Data.DataStore;
using CAFU.Generics.Data.Entity;
using CAFU.Generics.Domain.Repository;
using ExtraLinq;
using JalsaTia.Brinenex.Data.Entity;
using JalsaTia.Brinenex.Domain.Enumerates;
using JalsaTia.Brinenex.Domain.Model;
using JalsaTia.Brinenex.Domain.Translator;
using UniRx;

namespace JalsaTia.Brinenex.Domain.UseCase
{
    public class WordUseCase : IWordUseCase
    {
        public class Factory : DefaultUseCaseFactory<WordUseCase>
        {
            protected override void Initialize(WordUseCase instance)
            {
                base.Initialize(instance);

                instance.PackWordListRepository = new GenericRepository<PackWordList, GenericEntityContainerDataStore.DefaultResolver>.Factory().Create();
                instance.WordListRepository = new GenericRepository<WordList, GenericEntityContainerDataStore.DefaultResolver>.Factory().Create();
                instance.WordTranslator = new DefaultTranslatorFactory<WordTranslator>().Create();
                instance.WordSelectionStateModel = new DefaultModelFactory<WordSelectionStateModel>().Create();
                instance.SelectedWordModel  = new DefaultModelFactory<SelectedWordModel>().Create();
            }
        }

        private WordTranslator WordTranslator { get; set; }
        private IGenericRepository<WordList> WordListRepository { get; set; }
        private IGenericRepository<PackWordList> PackWordListRepository { get; set; }
        private IWordSelectionStateModel WordSelectionStateModel { get; set; }
        private SelectedWordModel SelectedWordModel { get; set; }

        private void Initialize()
        {
        }

        public PackType GetSelectedPackType()
        {
            // First returns the earliest pack in list order whose list contains the type, and it
            // throws InvalidOperationException if no pack contains it. Calling
            // GetSelectedWordModel inside the predicate may store a random word when nothing is
            // selected.
            return PackWordListRepository.GetEntity().List
                .First(x => x.Value.Contains(GetSelectedWordModel().Type)).Key;
        }
        
        public List<IWordModel> GetWordList(PackType packType)
        {
            var wordTypeList = PackWordListRepository.GetEntity().GetChildEntity(packType).Value;
            var wordEntity = WordListRepository.GetEntity();
            // Word entries are kept in WordList order when their key appears in the pack's type
            // list, and each pair is translated through the WordTranslator method group.
            return wordEntity.List.Where(x => wordTypeList.Contains(x.Key)).Select(WordTranslator.Translate)
                .ToList();
        }

        public void SelectWord(IWordModel wordModel)
        {
            SelectedWordModel.WordModel.Value = wordModel;
            WordSelectionStateModel.SelectionState.Value = true;
        }
        
        public IWordModel GetSelectedWordModel()
        {
            if (SelectedWordModel.WordModel.Value is null)
            {
                SelectedWordModel.WordModel.Value = GetRandomWordModel();
            }
            return SelectedWordModel.WordModel.Value;
        }

        public IObservable<bool> OnChangeWordSelectionStateAsObservable()
        {
            return WordSelectionStateModel.SelectionState.AsObservable();
        }

        public IObservable<IWordModel> OnChangeSelectedWordAsObservable()
        {
            return SelectedWordModel.WordModel.AsObservable();
        }

        public void ClearWord()
        {
            SelectedWordModel.WordModel.Value = null;
            WordSelectionStateModel.SelectionState.Value = false;
        }

        private IWordModel GetRandomWordModel()
        {
            // The random pair is drawn from the whole word list, not from one pack.
            return WordTranslator.Translate(WordListRepository.GetEntity().List.Random());
        }

        public IWordModel SelectAnswerWord()
        {
            // The integer Range(0, 3) returns 0, 1 or 2, so isRight is true for 1 or 2. That gives
            // two chances in three of returning the target word and one in three of returning a
            // wrong one. On the right branch the stored value is returned directly without going
            // through GetSelectedWordModel, so a null selection stays null.
            bool isRight = UnityEngine.Random.Range(0, 3) > 0;
            // A wrong word comes from the same pack and differs from the target by type; if
            // the target is the only word in its pack, that list is empty.
            return isRight ? SelectedWordModel.WordModel.Value : GetWordList(GetSelectedPackType()).Where(x => x.Type != SelectedWordModel.WordModel.Value.Type).ToList().Random();
        }
    }
}
