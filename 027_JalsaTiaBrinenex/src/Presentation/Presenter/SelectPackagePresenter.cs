/*
 * Backs the pack selection scene: it picks a word pack at random, lets the view read back the
 * chosen pack, and plays the waiting timeline. When the top is tapped it moves on to word
 * selection through the transition use case. The random choice is held in the pack use case, so
 * SelectPackRandomly must come before GetSelectedPackModel for the result to reflect this visit.
 * The Factory assigns every use case, including the word use case.
 */
using CAFU.Core.Presentation.Presenter;
using CAFU.Music.Domain.UseCase;
using CAFU.Music.Presentation.Presenter;
using CAFU.Timeline.Domain.UseCase;
using CAFU.Timeline.Presentation.Presenter;
using CAFU.Timeline.Presentation.Component;
using JalsaTia.Common.Transition.Domain.UseCase;
using static JalsaTia.Brinenex.Data.Entity.TimelineEntity;
using JalsaTia.Brinenex.Domain.UseCase;
using JalsaTia.Brinenex.Domain.Enumerates;
using JalsaTia.Brinenex.Domain.Model;
using JalsaTia.Brinenex.Presentation.Component;

namespace JalsaTia.Brinenex.Presentation.Presenter
{
	/// <summary>
	/// SelectPackage シーン管理の Presenter
	/// </summary>
	public class SelectPackagePresenter
		: ITimelinePresenter<TimelineName.SelectPackage, JalsaTia.Brinenex.Data.Entity.TimelineEntity.SelectPackage>
		, IMusicPresenter<MusicName>
		, IPresenter
	{
		// ================================================
		// プロパティ
		// ================================================

		// シーン遷移UseCase
		private TransitionUseCase TransitionUseCase { get; set; }


		// 単語パック選択UseCase
		private IPackUseCase PackUseCase { get; set; }

		// 単語UseCase
		private IWordUseCase WordUseCase { get; set; }

		/// <summary>
		/// Public with a private setter to satisfy the music presenter interface; only the Factory
		/// sets it.
		/// </summary>
		public IMusicUseCase<MusicName> MusicUseCase { get; private set; }

		/// <summary>
		/// Keyed by SelectPackage, which ties PlayWaitMovie's director lookup to this scene's
		/// timelines.
		/// </summary>
		public ITimelineUseCase<TimelineName.SelectPackage, SelectPackage> TimelineUseCase { get; private set; }


		// ================================================
		// 公開メソッド
		// ================================================

		public void OnClickHandleTop()
		{
			// Word selection is the next step after a pack has been chosen here.
			this.TransitionUseCase.Transition(SceneName.SelectWord.GetFullQualifiedSceneName());
		}

		public void SelectPackRandomly()
		{
			// The random pick is stored in the pack use case, and the word selection scene reads
			// it from there to build its word list.
			this.PackUseCase.SelectPackRandomly();
		}

		public IPackModel GetSelectedPackModel()
		{
			// Returns whatever pack the use case currently holds as selected, which is the last
			// random pick if SelectPackRandomly has run.
			return this.PackUseCase.GetSelectedPackModel();
		}

		/// <summary>
		/// 待機タイムラインを再生する
		/// </summary>
		public void PlayWaitMovie()
		{
			// The director is looked up by the Wait key, so a director must be available under
			// that key before this is called.
			this.GetPlayableDirector(TimelineName.SelectPackage.Wait).Play();
		}


		/// <summary>
		/// プレゼンタのファクトリー
		/// </summary>
		public class Factory : DefaultPresenterFactory<SelectPackagePresenter>
		{
			protected override void Initialize(SelectPackagePresenter instance)
			{
				// Base initialization runs first, and every use case is then created from its own
				// factory.
				base.Initialize(instance);

				instance.TransitionUseCase = new TransitionUseCase.Factory().Create();

				instance.MusicUseCase = new MusicUseCase<MusicName>.Factory().Create();
				instance.PackUseCase = new PackUseCase.Factory().Create();
				instance.WordUseCase = new WordUseCase.Factory().Create();

				// The generic arguments must match the ITimelinePresenter declaration on this
				// class.
				instance.TimelineUseCase = new TimelineUseCase<TimelineName.SelectPackage, Brinenex.Data.Entity.TimelineEntity.SelectPackage>.Factory().Create();
			}
		}
	}
}
