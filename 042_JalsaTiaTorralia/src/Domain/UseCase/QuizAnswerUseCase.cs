/*
 * Tracks which balloons are currently selected in a quiz and reports the verdict once exactly two
 * are held. UpdateBalloonItemSelectedStatus adds or removes a balloon in the shared collection,
 * AnswerAsObservable reacts to its count changes, and Clear empties it for the next question.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CAFU.Core.Domain.UseCase;
using ExtraLinq;
using JalsaTia.Torralia.Domain.Model;
using UniRx;

namespace JalsaTia.Torralia.Domain.UseCase {
    //Quizの解答を管理するユースケース
    public class QuizAnswerUseCase : IQuizAnswerUseCase {

        /// <summary>
        /// Holds balloons in selection order, and a model appears at most once because
        /// UpdateBalloonItemSelectedStatus rejects adding one already present.
        /// </summary>
        private ReactiveCollection<IBalloonItemModel> BalloonItemModels; //選択中の風船データリスト

        public class Factory : DefaultUseCaseFactory<QuizAnswerUseCase> {
            protected override void Initialize(QuizAnswerUseCase instance) {
                base.Initialize(instance);
                instance.Initialize();
            }
        }

        //初期化
        private void Initialize() {
            BalloonItemModels = new ReactiveCollection<IBalloonItemModel>();
        }

        //2つ選択されたら、すべて正解ならtrueを返す
        public IObservable<bool> AnswerAsObservable() {
            // Fires on any change that lands on two, including a drop from three back to two.
            // Correctness is checked at that moment: two correct balloons give true, and one wrong
            // balloon gives false.
            return BalloonItemModels.ObserveCountChanged() //選択の増減が行われたら
                .Where(count => count == 2) //2つ選択された
                .Select(_ => BalloonItemModels.All(item => item.Correct)); //すべて正解
        }

        //風船の選択状況を更新する
        public void UpdateBalloonItemSelectedStatus(bool selected, IBalloonItemModel balloonItemModel) {
            //存在しているかチェック
            if(BalloonItemModels.Contains(balloonItemModel)) {
                //未選択に更新されていないときは異常
                if(selected) {
                    throw new Exception();
                }

                //リストから取り除く
                BalloonItemModels.Remove(balloonItemModel);
            } else {
                //未選択から選択に更新されていないときは異常
                if(!selected) {
                    throw new Exception();
                }

                //リストに追加
                BalloonItemModels.Add(balloonItemModel);
            }
        }

        //クリア
        public void Clear() {
            BalloonItemModels.Clear();
        }
    }
}
