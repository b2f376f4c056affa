/*
 * Runs the character select screen. Taps on characters and on the next button are logged to
 * analytics under one scene label. FinishSelect stores the chosen character as an integer in
 * PlayerPrefs, then moves to the character wear scene.
 */
using JalsaTia.Common.Transition.Domain.UseCase;
using JalsaTia.Common.ButtonTransition.Presentation.Presenter;
using CAFU.Core.Presentation.Presenter;
using JalsaTia.Soltadex.Application.Enumerates;
using UnityEngine;
using UniRx;
using JalsaTia.Common.FirebaseAnalytics.Utility;
using JalsaTia.Soltadex.Util;

namespace JalsaTia.Soltadex.Presentation.Presenter
{
    /// <summary>
    /// プレゼンター層: Viewは持たず、Modelのインスタンスを持つ。
    /// </summary>
    public class CharacterSelectPresenter : IPresenter,
        IButtonTransitionPresenter,
        IAnalyticsPresenter
    {
        /// <summary>
        /// Holds the current choice. It starts at the enum's default value, so FinishSelect saves
        /// that value if nothing has been chosen.
        /// </summary>
        public ReactiveProperty<Character> SelectedCharacter { get; set; } = new ReactiveProperty<Character>();

        public new class Factory : DefaultPresenterFactory<CharacterSelectPresenter>
        {
            protected override void Initialize(CharacterSelectPresenter instance)
            {
                base.Initialize(instance);
                instance.TransitionUseCase = (new TransitionUseCase.Factory()).Create();
            }
        }

        /// <summary>画面遷移ユースケース</summary>
        public TransitionUseCase TransitionUseCase { get; private set; }

        public string AnalyticsSceneName => "character_select";

        public void Load()
        {
            FirebaseAnalytics.Instance.LogEventShow(AnalyticsSceneName);
        }

        public void OnCharacterTapped(string itemName)
        {
            FirebaseAnalytics.Instance.LogEventTap(AnalyticsSceneName, itemName);
        }

        public void OnNextButtonTapped()
        {
            FirebaseAnalytics.Instance.LogEventTap(AnalyticsSceneName, "next");
        }

        /// <summary>
        /// キャラクター選択完了の処理
        /// </summary>
        public void FinishSelect()
        {
            // The value is saved and flushed before the transition so the next scene can read the
            // choice. It is stored as the enum cast to int, so reordering Character would change
            // what previously stored numbers mean.
            PlayerPrefs.SetInt(Constants.SelectedCharacterSavePath, (int)SelectedCharacter.Value);
            PlayerPrefs.Save();
            TransitionUseCase.Transition(SceneName.CharacterWear.GetFullQualifiedSceneName());
        }
    }
}
