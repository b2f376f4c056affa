/*
 * Routes the menu scene's buttons to scene transitions. Back goes to the title, play goes to
 * package selection, and the picture book and seal book buttons go to their book scenes. A debug
 * button jumps straight to the seal reward scene. The seal count shown on the menu is the play
 * count kept by PlayCountUseCase: increment and decrement change it and save it, and
 * OnChangeSealCount exposes its change stream to the view.
 */
using CAFU.Core.Presentation.Presenter;
using CAFU.Core.Utility;
using CAFU.Music.Domain.UseCase;
using CAFU.Music.Presentation.Presenter;
using JalsaTia.Common.Transition.Domain.UseCase;
using JalsaTia.Brinenex.Domain.Enumerates;
using JalsaTia.Brinenex.Domain.UseCase;
using System;

namespace JalsaTia.Brinenex.Presentation.Presenter
{
    /// <summary>
    /// メニューシーン
    /// </summary>
    public class MenuPresenter :
        IMusicPresenter<MusicName>
    {
        private TransitionUseCase TransitionUseCase { get; set; } // トランジションユースケース
        private PlayCountUseCase PlayCountUseCase { get; set; } // プレイ回数ユースケース
        public IMusicUseCase<MusicName> MusicUseCase { get; private set; } // 音楽ユースケース

        /// <summary>
        /// 戻るボタンをクリックしたときの処理
        /// </summary>
        public void OnClickButtonBack()
        {
            TransitionUseCase.Transition(SceneName.Title.GetFullQualifiedSceneName());
        }
        /// <summary>
        /// あそぶボタンをクリックしたときの処理
        /// </summary>
        public void OnClickButtonGame()
        {
            TransitionUseCase.Transition(SceneName.SelectPackage.GetFullQualifiedSceneName());
        }
        /// <summary>
        /// 絵本ボタンをクリックしたときの処理
        /// </summary>
        public void OnClickButtonPictureBook()
        {
            TransitionUseCase.Transition(SceneName.BookPackage.GetFullQualifiedSceneName());
        }
        /// <summary>
        /// 印鑑帳ボタンをクリックしたときの処理
        /// </summary>
        public void OnClickButtonSealBook()
        {
            TransitionUseCase.Transition(SceneName.BookSeal.GetFullQualifiedSceneName());
        }
        /// <summary>
        /// デバッグ用 印鑑報酬シーンに遷移するボタンをクリックしたときの処理
        /// </summary>
        public void OnClickDebugButtonRewardSeal()
        {
            TransitionUseCase.Transition(SceneName.RewardSeal.GetFullQualifiedSceneName());
        }
        /// <summary>
        /// 印鑑の枚数を1枚増やす
        /// </summary>
        public void IncrementSealCount()
        {
            // Seals are counted as the play count, so this one call both raises that count by one
            // and saves it.
            PlayCountUseCase.IncrementAndSave();
        }
        /// <summary>
        /// 印鑑の枚数を1枚減らす
        /// </summary>
        public void DecrementSealCount()
        {
            // This presenter does no range check of its own; any lower bound on the count is
            // enforced, or not, inside PlayCountUseCase.
            PlayCountUseCase.DecrementAndSave();
        }
        /// <summary>
        /// 印鑑の枚数の状態を通知するストリームを生成する
        /// </summary>
        /// <returns></returns>
        public IObservable<int> OnChangeSealCount()
        {
            // The view subscribes here to redraw the seal count whenever the play count use case
            // reports a new value.
            return this.PlayCountUseCase.OnChangePlayCountAsObservable();
        }
        public class Factory :
            DefaultPresenterFactory<MenuPresenter>
        {
            protected override void Initialize(MenuPresenter instance)
            {
                // Base initialization runs before the transition, music and play count use cases
                // are assigned.
                base.Initialize(instance);

                instance.TransitionUseCase = new TransitionUseCase.Factory().Create();
                instance.MusicUseCase = new MusicUseCase<MusicName>.Factory().Create();
                instance.PlayCountUseCase = new PlayCountUseCase.Factory().Create();
            }
        }
    }
}
