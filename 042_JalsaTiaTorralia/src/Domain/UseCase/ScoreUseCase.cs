/*
 * Keeps the score of a play session in two values that IncrementCorrectAnswerCount raises
 * together: a correct-answer count held in a state model, and a plain succession counter. The
 * count also selects the result timeline from the score entity list and decides whether the stamp
 * reward scene is shown.
 */
using System;
using System.Linq;
using CAFU.Core.Domain.UseCase;
using CAFU.Core.Utility;
using CAFU.Generics.Data.DataStore;
using CAFU.Generics.Domain.Model;
using CAFU.Generics.Domain.Repository;
using JalsaTia.Torralia.Application.Enumerate;
using JalsaTia.Torralia.Data.Entity;


namespace JalsaTia.Torralia.Domain.UseCase {
    // スコア管理
    public class ScoreUseCase : IScoreUseCase {

        /// <summary>
        /// Unlike CorrectAnswerCount, this is a plain field with no change notification.
        /// </summary>
        private int CorrectAnswersSuccessionCounter; //正解した問題の回数を計数
        private IGenericStateModel<int> CorrectAnswerCount; //正解した問題の個数

        public class Factory : DefaultUseCaseFactory<ScoreUseCase> {

            protected override void Initialize(ScoreUseCase instance) {
                base.Initialize(instance);
                instance.ScoreEntityListRepository = new GenericRepository<ScoreEntityList, GenericEntityContainerDataStore.DefaultResolver>.Factory().Create();
                instance.Initialize();
            }
        }

        private IGenericRepository<ScoreEntityList> ScoreEntityListRepository { get; set; }

        //初期化
        private void Initialize() {
            CorrectAnswerCount = new GenericStateModel<int>(0);
        }

        //正解した問題の個数取得
        public int GetCorrectAnswerCount() {
            return CorrectAnswerCount.GetCurrent();
        }

        //正解した問題の個数増 
        public void IncrementCorrectAnswerCount() {
            CorrectAnswerCount.Change(CorrectAnswerCount.GetCurrent() + 1, false);
            // The succession counter changes only here and in
            // ResetCorrectAnswersSuccessionCounter. ResetCorrectAnswerCount alone leaves it
            // untouched, while Reset clears both.
            CorrectAnswersSuccessionCounter++;
        }

        //正解した問題の個数リセット
        public void ResetCorrectAnswerCount() {
            CorrectAnswerCount.Reset();
        }

        //正解した問題の連続回数を取得
        public int GetCorrectAnswersSuccessionCounter() {
            return CorrectAnswersSuccessionCounter;
        }

        //正解した問題の個数を連続回数をリセット
        public void ResetCorrectAnswersSuccessionCounter() {
            CorrectAnswersSuccessionCounter = 0;
        }

        //正解した問題の個数変更されたら
        public System.IObservable<int> OnCorrectAnswerCountChangeAsObservable() {
            return CorrectAnswerCount.OnChangeAsObservable();
        }

        //スコアと関係のある値の初期化を行う
        public void Reset() {
            ResetCorrectAnswerCount();
            ResetCorrectAnswersSuccessionCounter();
        }

        public TimelineName.Result GetTimelineNameForScore() {
            // An entry matches when MinimumScore ≤ count ≤ MaximumScore, with both ends inclusive.
            // With ranges 0–2 and 3–5, a count of 3 picks the second. The first match in list
            // order wins, and First throws when no range covers the count.
            return ScoreEntityListRepository.GetEntity().List
                .First(entity => entity.MinimumScore <= GetCorrectAnswerCount() && GetCorrectAnswerCount() <= entity.MaximumScore)
                .Timeline;
        }

        //スタンプ獲得画面を表示するか
        public bool ShowRewardStampScene() {
            return GetCorrectAnswerCount() > 0;
        }
    }
}
