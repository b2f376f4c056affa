/*
 * Declares the shared word operations: finding the chosen pack type, listing a pack's words,
 * selecting, reading and clearing the chosen word, and picking an answer word.
 */
using CAFU.Core.Domain.UseCase;
using JalsaTia.Brinenex.Domain.Enumerates;
using JalsaTia.Brinenex.Domain.Model;
using System;
using System.Collections.Generic;

namespace JalsaTia.Brinenex.Domain.UseCase
{
    public interface IWordUseCase : ISingletonUseCase
    {
        /// <summary>
        /// 選択したパックを取得
        /// </summary>
        /// <returns></returns>
        PackType GetSelectedPackType();

        /// <summary>
        /// 単語リストを種類別に取得
        /// </summary>
        /// <returns></returns>
        List<IWordModel> GetWordList(PackType packType);

        /// <summary>
        /// 単語を選ぶ
        /// </summary>
        void SelectWord(IWordModel wordModel);

        IWordModel GetSelectedWordModel();

        /// <summary>
        /// As in the pack use case, one stream reports whether a word is selected and the next
        /// reports which word.
        /// </summary>
        IObservable<bool> OnChangeWordSelectionStateAsObservable();

        IObservable<IWordModel> OnChangeSelectedWordAsObservable();

        void ClearWord();

        /// <summary>
        /// 不解答を選択
        /// </summary>
        /// <returns>単語モデル</returns>
        IWordModel SelectAnswerWord();
    }
}
