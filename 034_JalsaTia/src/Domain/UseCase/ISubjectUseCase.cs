using System;
using Domain.Model;
using CAFU.Core.Domain.UseCase;
using JalsaTia.Dalrevel.Application.Enumerate;
using UniRx;

namespace Domain.UseCase
{
    /// <summary>
    /// Keeps one skewer per screen position and checks the player's answer against the wanted type.
    /// </summary>
    public interface ISubjectUseCase : IUseCase
    {
        /// <summary> データの位置が変更された際にデータを渡します(Observable) </summary>
        IObservable<DictionaryReplaceEvent<SubjectPosition, ISkewerModel>> OnReplaceAsObservable();

        /// <summary> データが追加された際にデータを渡します(Observable) </summary>
        IObservable<DictionaryAddEvent<SubjectPosition, ISkewerModel>> OnAddAsObservable();

        /// <summary> 位置から、クシカツモデルを取得する </summary>
        ISkewerModel GetSkewerModel(SubjectPosition position);

        /// <summary> クシカツのタイプが正解かどうか </summary>
        bool IsCorrect(SkewerType type);

        /// <summary> クシカツのタイプから、解答する </summary>
        void Answer(SkewerType type);

        /// <summary> 解答のクシカツタイプが変わった時に、変化したタイプを渡すオブザーバブル </summary>
        IObservable<SkewerType> OnChangeAnswerSkewerType();
    }
}
