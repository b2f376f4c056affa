/*
 * Backs the reward seal scene: it reads the play count and the per-page box, gray digit and number
 * area models the view uses to draw the award display, and it handles the banner and the three
 * buttons. LoadRewardTrophyScene adds the trophy scene additively on top of this one. Replay and
 * end, by contrast, move the whole flow through the transition use case, to the menu or to the
 * title. Banner taps go through the advertise presenter interface, and the class also implements
 * the parental gate presenter interface. The Factory creates every use case, so all methods depend
 * on it having run.
 */
using CAFU.Core.Presentation.Extension;
using CAFU.Core.Presentation.Presenter;
using CAFU.Music.Domain.UseCase;
using CAFU.Music.Presentation.Presenter;
using CAFU.Routing.Domain.Enumerates;
using CAFU.Routing.Domain.UseCase;
using JalsaTia.Common.Advertise.Domain.UseCase;
using JalsaTia.Common.Advertise.Presentation.Presenter;
using JalsaTia.Common.ParentalGate.Presentation.Presenter;
using JalsaTia.Common.Transition.Domain.UseCase;
using JalsaTia.Brinenex.Data.Entity;
using JalsaTia.Brinenex.Domain.Enumerates;
using JalsaTia.Brinenex.Domain.Model;
using JalsaTia.Brinenex.Domain.UseCase;
using System.Collections.Generic;

namespace JalsaTia.Brinenex.Presentation.Presenter
{
	/// <summary>
	/// RewardSeal シーン管理の Presenter
	/// </summary>
	public class RewardSealPresenter
		: IMusicPresenter<MusicName>
		, IFinishAdvertiseLoadablePresenter
		, IParentalGateControllablePresenter
		, IPresenter
	{
		// ================================================
		// プロパティ
		// ================================================

		// シーン遷移の UseCase
		public IRoutingUseCase RoutingUseCase { get; set; }

		// おわり広告表示の UseCase
		public IFinishAdvertiseUseCase AdvertiseUseCase { get; set; }

		// シーン遷移の UseCase
		private TransitionUseCase TransitionUseCase { get; set; }

		// BGM制御の UseCase
		public IMusicUseCase<MusicName> MusicUseCase { get; private set; }

		// プレイ回数の UseCase
		private PlayCountUseCase PlayCountUseCase { get; set; }

		// 勲章表示時のグレー数字 UseCase
		private GrayDigitUseCase GrayDigitUseCase { get; set; }

		// 勲章表示時のガワ UseCase
		private BoxUseCase BoxUseCase { get; set; }

		// 勲章表示時の数字エリア UseCase
		private NumberAreaUseCase NumberAreaUseCase { get; set; }

		// ================================================
		// 公開メソッド
		// ================================================

		/// <summary>
		/// プレイ回数を取得する
		/// </summary>
		/// <returns>プレイ回数</returns>
		public int GetPlayCount()
		{
			// The reactive value is read at call time, so the result is a snapshot, and a later
			// change to the count needs another call.
			return this.PlayCountUseCase.GetPlayCountModel().PlayCount.Value;
		}

		/// <summary>
		/// 表示する勲章（ガワ）情報のリストを取得する
		/// </summary>
		/// <returns>勲章（ガワ）情報のリスト</returns>
		public IEnumerable<IBoxModel> GetBoxModelList(int page)
		{
			// page is passed through unchanged; which box models belong to a page is decided
			// inside BoxUseCase.
			return this.BoxUseCase.GetBoxModelList(page);
		}

		/// <summary>
		/// グレー数字の情報を取得する
		/// </summary>
		/// <returns>グレー数字情報</returns>
		/// <param name="digit">Digit.</param>
		public GrayDigit GetGrayDigit(int digit)
		{
			// digit is forwarded as given, with no range check here, so the use case alone governs
			// what happens for digits it does not cover.
			return this.GrayDigitUseCase.GetGrayDigit(digit);
		}

		/// <summary>
		/// 数字エリアの新しいインスタンスを取得する
		/// </summary>
		/// <returns>数字エリアの新しいインスタンス</returns>
		public INumberAreaModel GetNewNumberAreaModel()
		{
			// A fresh model is requested on each call, as the summary states, so callers can build
			// several number areas without sharing one.
			return this.NumberAreaUseCase.GetNewNumberAreaModel();
		}

		/// <summary>
		/// 勲章表示シーンを Load する
		/// </summary>
		public void LoadRewardTrophyScene()
		{
			// Additive mode keeps this scene loaded underneath the trophy scene instead of
			// replacing it.
			RoutingUseCase.LoadScene(SceneName.RewardSeal_Trophy.GetFullQualifiedSceneName(), UnityEngine.SceneManagement.LoadSceneMode.Additive);
		}

		public void OnClickButtonBanner()
		{
			// OnClickBanner is not defined in this class; it is reached through the advertise
			// presenter interface this class implements, which is why it is called on this.
			this.OnClickBanner();
		}

		/// <summary>
		/// もういっかいボタンが押された場合に呼ばれる
		/// </summary>
		public void OnClickButtonReplay()
		{
			// Replay goes back to the menu and does not restart the current play directly.
			this.TransitionUseCase.Transition(SceneName.Menu.GetFullQualifiedSceneName());
		}

		/// <summary>
		/// とじるボタンが押された場合に呼ばれる
		/// </summary>
		public void OnClickButtonEnd()
		{
			// End leaves through the same transition use case as replay, but targets the title
			// scene.
			this.TransitionUseCase.Transition(SceneName.Title.GetFullQualifiedSceneName());
		}

		/// <summary>
		/// プレゼンタのファクトリー
		/// </summary>
		public class Factory : DefaultPresenterFactory<RewardSealPresenter>
		{
			protected override void Initialize(RewardSealPresenter instance)
			{
				// The base initialization runs first, and the properties that follow are then
				// filled from their factories.
				base.Initialize(instance);

				instance.MusicUseCase = new MusicUseCase<MusicName>.Factory().Create();
				instance.RoutingUseCase = new RoutingUseCase.Factory().Create();
				instance.TransitionUseCase = new TransitionUseCase.Factory().Create();
				instance.AdvertiseUseCase = new FinishAdvertiseUseCase.Factory().Create();
				instance.PlayCountUseCase = new PlayCountUseCase.Factory().Create();
				instance.GrayDigitUseCase = new GrayDigitUseCase.Factory().Create();
				instance.BoxUseCase = new BoxUseCase.Factory().Create();
				instance.NumberAreaUseCase = new NumberAreaUseCase.Factory().Create();
			}
		}
	}
}
