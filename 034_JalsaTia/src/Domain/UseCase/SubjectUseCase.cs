/*
 * Keeps the three skewers on show at the left, center and right positions and judges answers
 * against them. The Factory builds its own skewer use case and fills all three positions before
 * returning. Answers and early or late signals publish a ResultType through a subject, while
 * replacing one position swaps in a skewer whose type differs from the other two and notifies
 * replace subscribers.
 */
using System;
using System.Linq;
using CAFU.Core.Domain.UseCase;
using ExtraLinq;
using UniRx;
using UnityEngine;
using JalsaTia.Dalrevel.Application.Enumerate;
using JalsaTia.Dalrevel.Data.Entity;

namespace Domain.UseCase
{
    public class SubjectUseCase : ISubjectUseCase
    {
        public class Factory : DefaultUseCaseFactory<SubjectUseCase>
        {
            protected override void Initialize(SubjectUseCase instance)
            {
                base.Initialize(instance);
                // SkewerUseCase must be set before Initialize, which reads from it to fill the
                // map.
                instance.SkewerUseCase = new SkewerUseCase.Factory().Create();
                instance.Initialize();
            }
        }

        private ReactiveDictionary<SubjectPosition, Model.ISkewerModel> SkewerModelMap { get; } = new ReactiveDictionary<SubjectPosition, Model.ISkewerModel>();

        private ReactiveProperty<SkewerType> AnswerSkewerType { get; set; } = new ReactiveProperty<SkewerType>(SkewerType.None);

        private Subject<ResultType> Result { get; } = new Subject<ResultType>();

        private ReactiveProperty<int> CorrectSkewerCount { get; } = new ReactiveProperty<int>(0);

        private SkewerUseCase SkewerUseCase { get; set; }

        private void Initialize()
        {
            Debug.Log("Initialize in SubjectUseCase");
            // The three entries come from one shuffled list, so they differ as long as the stored
            // list has no duplicates; these first writes raise add events before anyone can
            // subscribe.
            var skewerList = SkewerUseCase.GetThreeSkewerModelListRandomly().ToArray();
            SkewerModelMap[SubjectPosition.Left] = skewerList[0];
            SkewerModelMap[SubjectPosition.Center] = skewerList[1];
            SkewerModelMap[SubjectPosition.Right] = skewerList[2];
        }

        /// <inheritdoc />
        public IObservable<DictionaryReplaceEvent<SubjectPosition, Domain.Model.ISkewerModel>> OnReplaceAsObservable()
        {
            return SkewerModelMap.ObserveReplace();
        }

        /// <inheritdoc />
        public IObservable<DictionaryAddEvent<SubjectPosition, Domain.Model.ISkewerModel>> OnAddAsObservable()
        {
            return SkewerModelMap.ObserveAdd();
        }

        /// <inheritdoc />
        public Domain.Model.ISkewerModel GetSkewerModel(SubjectPosition position)
        {
            // Only the three positions set in Initialize are present; any other key makes the
            // indexer throw KeyNotFoundException.
            return SkewerModelMap[position];
        }

        /// <inheritdoc />
        public bool IsCorrect(SkewerType type)
        {
            // An answer counts as correct when its type matches any of the three skewers shown,
            // regardless of position.
            return SkewerModelMap.Values.Select(x => x.Type).Contains(type);
        }

        /// <inheritdoc />
        public void Answer(SkewerType type)
        {
            AnswerSkewerType.Value = type;
            Debug.Log($"Answer: {type}");
            if (IsCorrect(type))
            {
                Result.OnNext(ResultType.Correct);
                CorrectSkewerCount.Value += 1;
            }
            else
            {
                Result.OnNext(ResultType.Incorrect);
            }
        }

        /// <inheritdoc />
        public void TooEarly()
        {
            Result.OnNext(ResultType.TooEarly);
        }

        /// <inheritdoc />
        public void TooLate()
        {
            Result.OnNext(ResultType.TooLate);
        }

        /// <inheritdoc />
        public IObservable<ResultType> OnChangeResultAsObservable()
        {
            // Result is a plain subject with no replay, so subscribers see only results raised
            // after they subscribe.
            return Result.AsObservable();
        }
        
        /// <inheritdoc />
        public IObservable<SkewerType> OnChangeAnswerSkewerType()
        {
            return AnswerSkewerType.AsObservable();
        }

        public void ReplaceRandomSkewer(SubjectPosition position)
        {
            // Only the other two positions' types are excluded, so the skewer already at this
            // position may be picked again; with types A, B, C shown and B replaced, any type but
            // A or C qualifies, B included.
            var existsTypeList = SkewerModelMap.Where(x => x.Key != position).Select(x => x.Value.Type).ToList();
            var nonExistsSkewerList = SkewerUseCase.GetSkewerModelList().Where(x => !existsTypeList.Contains(x.Type));
            Replace(position, nonExistsSkewerList.Random());
        }

        private void Replace(SubjectPosition position, Model.ISkewerModel skewerModel)
        {
            SkewerModelMap[position] = skewerModel;
        }
    }
}
