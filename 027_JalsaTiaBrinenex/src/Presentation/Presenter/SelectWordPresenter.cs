/*
 * Backs the word selection scene: it lists the words of the pack chosen earlier, records the word
 * the player taps, and exposes streams for selection changes. It also tells whether a word has
 * already been played. Confirming sets the game mode to play and moves to the recording scene,
 * while back returns to the menu. The selected pack is read from the pack use case, and the
 * selected word is held in the word use case, which the recording scene later reads. The Factory
 * creates every use case.
 */
using System.Collections.Generic;
using System;
using CAFU.Core.Presentation.Presenter;
using JalsaTia.Common.Transition.Domain.UseCase;
using CAFU.Music.Domain.UseCase;
using CAFU.Music.Presentation.Presenter;
using JalsaTia.Brinenex.Domain.Enumerates;
using JalsaTia.Brinenex.Domain.Model;
using JalsaTia.Brinenex.Domain.UseCase;
using CAFU.Generics.Domain.UseCase;

namespace JalsaTia.Brinenex.Presentation.Presenter
{
	/// <summary>
	/// SelectWord シーン管理の Presenter
	/// </summary>
	public class SelectWordPresenter
		: IMusicPresenter<MusicName>
		, IPresenter
	{
		// ゲームモード
		// プレイするのか、それを録画するのか
		private SingletonGenericStateUseCase<GameMode> GameModeUseCase { get; set; }

		// シーン遷移UseCase
		private TransitionUseCase TransitionUseCase { get; set; }


		// BGM制御のインターフェース
		public IMusicUseCase<MusicName> MusicUseCase { get; private set; }


		/// <summary>
		/// 単語パック選択UseCase
		/// </summary>
		private IPackUseCase PackUseCase { get; set; }

		/// <summary>
		/// 単語UseCase
		/// </summary>
		private IWordUseCase WordUseCase { get; set; }

		/// <summary>
		/// 演じ済み単語のUseCase
		/// </summary>
		private IPlayedWordUseCase PlayedWordUseCase { get; set; }


		public List<IWordModel> GetWordList()
		{
			// The list depends on the pack chosen in the package scene; only that pack's Type is
			// passed on to the word use case.
			return this.WordUseCase.GetWordList(this.PackUseCase.GetSelectedPackModel().Type);
		}

		public void OnClickCardSet(IWordModel wordModel)
		{
			// The tapped word becomes the selection held by the word use case, and the change
			// streams below report it.
			this.WordUseCase.SelectWord(wordModel);
		}

		public void OnClickButtonOK()
		{
			// The mode is changed before the transition so that it is already set when the
			// recording scene starts.
			this.GameModeUseCase.Change(GameMode.Game, false);

			// The word selected here is what RecordRecordingPresenter reads to name and register
			// its recording.
			this.TransitionUseCase.Transition(SceneName.Record.GetFullQualifiedSceneName());
		}

		public void OnClickButtonBack()
		{
			// Back returns to the menu; the current word selection is not cleared here.
			this.TransitionUseCase.Transition(SceneName.Menu.GetFullQualifiedSceneName());
		}

		public IObservable<bool> OnChangeWordSelectionStateAsObservable()
		{
			// Passes through the word use case's stream of selection state, which a view can use
			// to react when a word becomes selected or unselected.
			return this.WordUseCase.OnChangeWordSelectionStateAsObservable();
		}

		public IObservable<IWordModel> OnChangeSelectedWordAsObservable()
		{
			// Emits the newly selected word model each time the word use case's selection changes.
			return this.WordUseCase.OnChangeSelectedWordAsObservable();
		}

		public void ClearWord()
		{
			// Clears the selection held in the shared word use case.
			this.WordUseCase.ClearWord();
		}

		/// <summary>
		/// 演じ済みの単語であるか、判定する
		/// </summary>
		/// <returns><c>true</c>, if played word was ised, <c>false</c> otherwise.</returns>
		/// <param name="wordType">Word type.</param>
		public bool IsPlayedWord(WordType wordType)
		{
			// The check is keyed by the enum name of the word type, so it matches only entries
			// stored under that same text.
			return PlayedWordUseCase.Exists(wordType.ToString());
		}


		public PackType GetSelectedPackType()
		{
			// The pack type is read from the word use case here, while GetWordList reads the pack
			// from the pack use case.
			return this.WordUseCase.GetSelectedPackType();
        }


		/// <summary>
		/// プレゼンタのファクトリー
		/// </summary>
		public class Factory : DefaultPresenterFactory<SelectWordPresenter>
		{
			protected override void Initialize(SelectWordPresenter instance)
			{
				base.Initialize(instance);

				instance.MusicUseCase = new MusicUseCase<MusicName>.Factory().Create();
				instance.TransitionUseCase = new TransitionUseCase.Factory().Create();

				instance.PackUseCase = new PackUseCase.Factory().Create();
				instance.WordUseCase = new WordUseCase.Factory().Create();
				instance.PlayedWordUseCase = new PlayedWordUseCase.Factory().Create();

				// The game mode use case is a singleton generic state, so the mode set in
				// OnClickButtonOK stays visible to later scenes.
				instance.GameModeUseCase = new SingletonGenericStateUseCase<GameMode>.Factory().Create();
			}
		}
	}
}
