/*
 * Starts the Finish screen: it logs the screen view, plays the main BGM and registers the finish
 * ad with callbacks for ad, replay and finish taps. It then loads the ad scene and plays a
 * completion sound for whichever game was played last.
 */
using UnityEngine;
using JalsaTia.Galrodex.Domain.Enumerates;
using JalsaTia.Galrodex.Utility;
using CAFU.Core.Presentation.View;
using CAFU.Music.Presentation.Presenter;
using JalsaTia.Galrodex.Presentation.Presenter;
using JalsaTia.Common.Advertise.Presentation.Presenter;
using JalsaTia.Common.FirebaseAnalytics.Utility;

namespace JalsaTia.Galrodex.Presentation.View.Finish
{
	[RequireComponent(typeof(AudioSource))]
	public class Controller : Controller<Controller, FinishPresenter, FinishPresenter.Factory>
	{
		[SerializeField] private AudioClip finishWrapClip;
		[SerializeField] private AudioClip finishZiplocClip;

		private AudioClip FinishWrapClip => finishWrapClip;
		private AudioClip FinishZiplocClip => finishZiplocClip;

		private AudioSource AudioSource { set; get; }

		protected override void OnStart()
		{
			base.OnStart();
			FirebaseAnalytics<Galrodex.Utility.FirebaseAnalytics>.Instance.LogEventShow("finish");

			// RequireComponent makes sure an AudioSource exists here.
			AudioSource = GetComponent<AudioSource>();
            
			// 最終画面のBGM開始
			this.GetPresenter().PlayMusic(MusicName.Main, true, true);

			// 最終画面の広告登録
			this.GetPresenter().RegisterAdvertiseAction(
				Constants.AdvertisementPlaceCodeFinish,
				() =>
				{
					FirebaseAnalytics<Galrodex.Utility.FirebaseAnalytics>.Instance.LogEventTap("finish", "ad");
					this.GetPresenter().OnAdClick();
				},
				this.GetPresenter().OnButtonReplayClick,
				this.GetPresenter().OnButtonFinishClick,
				FirebaseAnalytics<Galrodex.Utility.FirebaseAnalytics>.Instance.GetPavilionName(),
				"finish"
			);

			// 最終画面の広告を読み込み遷移開始。
			this.GetPresenter().LoadFinishAdvertiseScene();
			
			// 最後に選んだゲームの完成音を鳴らす
			var playedGame = this.GetPresenter().GetPlayedGame();
			// Any played-game value other than Wrap or Ziploc plays no completion sound.
			if (playedGame == Constants.KeyValueKeys.Wrap)
			{
				AudioSource.PlayOneShot(FinishWrapClip);
			}
			else if (playedGame == Constants.KeyValueKeys.Ziploc)
			{
				AudioSource.PlayOneShot(FinishZiplocClip);
			}
		}
	}

	public static class ViewExtention
	{
		/// <summary>
		/// Ignores the view argument and returns the presenter of the static Controller.Instance,
		/// so any IView in this namespace reaches the same Finish presenter.
		/// </summary>
		public static FinishPresenter GetPresenter(this IView view)
		{
			return Controller.Instance.Presenter;
		}
	}
}
