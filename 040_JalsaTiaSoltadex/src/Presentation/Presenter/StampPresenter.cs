/*
 * Drives the stamp scene. Load logs the view and copies the temporary stamp avatar list into the
 * permanent one when it holds at most 30 entries, saving the store. The permanent list's length is
 * the stamp count, which picks Start's timeline, the background index and the reward scene;
 * FinishStamp also stores it in PlayerPrefs for StampRewardPresenter.Start to read.
 */
using System;
using System.Collections.Generic;
using CAFU.Core.Utility;
using CAFU.Pager.Domain.UseCase;
using CAFU.Pager.Presentation.Presenter;
using CAFU.Routing.Domain.UseCase;
using CAFU.Routing.Presentation.Presenter;
using CAFU.Timeline.Domain.UseCase;
using CAFU.Timeline.Presentation.Presenter;
using JalsaTia.Common.ButtonTransition.Presentation.Presenter;
using JalsaTia.Common.Avatar.Presentation.Presenter;
using JalsaTia.Common.Avatar.Domain.Usecase;
using JalsaTia.Common.Avatar.Domain.Model;
using JalsaTia.Common.FirebaseAnalytics.Utility;
using JalsaTia.Common.Transition.Domain.UseCase;
using JalsaTia.Soltadex.Application.Enumerates;
using static JalsaTia.Soltadex.Data.Entity.TimelineEntity;
using JalsaTia.Soltadex.Util;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Playables;
using JalsaTia.Common.Dialog.Application;
using UniRx;

namespace JalsaTia.Soltadex.Presentation.Presenter
{
	/// <summary>
	/// The Presenter of StampScene.
	/// </summary>
	public partial class StampPresenter : IButtonTransitionPresenter, IStampListRenderablePresenter, ITimelinePresenter<TimelineName.Stamp, Data.Entity.TimelineEntity.Stamp>, IAnalyticsPresenter, IAvatarPartsPresenter, IAvatarStorePresenter, IPagerPresenter
	{
		/// <summary>
		/// Five stamp timelines, picked cyclically by (count - 1) % 5 in
		/// GetPlayableDirectorByStampCount.
		/// </summary>
		private readonly List<TimelineName.Stamp> _timelineNames;
		/// <summary>
		/// Three reward scenes, one per block of ten stamps, picked in GetRewardSceneName.
		/// </summary>
		private readonly List<SceneName> _nextSceneNames;

		/// <summary>
		/// Initializes a new instance of the <see cref="StampPresenter"/> class.
		/// </summary>
		public StampPresenter()
		{
			_timelineNames = new List<TimelineName.Stamp>() {
				TimelineName.Stamp.ShowStamp1,
				TimelineName.Stamp.ShowStamp2,
				TimelineName.Stamp.ShowStamp3,
				TimelineName.Stamp.ShowStamp4,
				TimelineName.Stamp.ShowStamp5
			};
			_nextSceneNames = new List<SceneName>() {
				SceneName.Stamp_Reward1,
				SceneName.Stamp_Reward2,
				SceneName.Stamp_Reward3
			};
		}

		/// <summary>
		/// Gets the instance of the TransitionUseCase.
		/// </summary>
		public TransitionUseCase TransitionUseCase { get; private set; }

		/// <summary>
		/// アバタープログラム構成UseCaseのインスタンス.
		/// </summary>
		public IAvatarPartsUseCase AvatarPartsUseCase { get; private set; }

		/// <summary>
		/// アバターストアUseCaseのインスタンス.
		/// </summary>
		public IAvatarStoreUseCase AvatarStoreUseCase { get; private set; }

		/// <summary>
		/// Gets the IPagerUseCase.
		/// </summary>
		public IPagerUseCase PagerUseCase { get; private set; }

		/// <summary>
		/// Gets the instance of the TimelineUseCase.
		/// </summary>
		public ITimelineUseCase<TimelineName.Stamp, Data.Entity.TimelineEntity.Stamp> TimelineUseCase { get; private set; }

		/// <summary>
		/// Gets or sets the instance of the RoutingUseCase.
		/// </summary>
		public IRoutingUseCase RoutingUseCase { get; private set; }

		/// <summary>
		/// Gets the analytics scene name.
		/// </summary>
		public string AnalyticsSceneName { get => "stamp"; }

		/// <summary>
		/// Loads the data.
		/// </summary>
		public void Load()
		{
			FirebaseAnalytics.Instance.LogEventShow(AnalyticsSceneName);
			this.LoadStampAvatars();
			this.TempStampToPermanent();
		}

		private void TempStampToPermanent()
		{
			var tempStampModelKey = "TempStampAvatarList";
			var stampModelKey = "StampAvatarList";
			List<AvatarModel> tempStampModelList = this.GetAvatarModelList(tempStampModelKey);
			// A list longer than 30 is not copied, so the permanent list and the stamp count keep
			// their old values; the count is logged either way.
			if (tempStampModelList.Count <= 30)
			{
				this.SetAvatarModelList(stampModelKey, tempStampModelList);
				this.SaveAvatarStore();
			}

			FirebaseAnalytics.Instance.LogEventEvaluation(AnalyticsSceneName, tempStampModelList.Count);
		}

		/// <summary>
		/// Start this instance.
		/// </summary>
		public void Start()
		{
			// Start only plays the director and subscribes to nothing, so FinishStamp is not
			// triggered from here.
			this.GetPlayableDirectorByStampCount().Play();
		}

		/// <summary>
		/// 演出終了時に呼ばれる予定
		/// </summary>
		public void FinishStamp()
		{
			// The count is written and flushed to disk before the reward scene loads, because
			// StampRewardPresenter.Start reads it back from this key.
			PlayerPrefs.SetInt(Constants.CurrentStampCountSavePath, GetStampCount());
			PlayerPrefs.Save();

			this.RoutingUseCase.LoadScene(this.GetRewardSceneName().GetFullQualifiedSceneName(), LoadSceneMode.Additive);
		}

		/// <summary>
		/// スタンプの数から次に遷移するリワードSceneを返します
		/// </summary>
		/// <returns></returns>
		private SceneName GetRewardSceneName()
		{
			int stampCount = this.GetStampCount();
			// Blocks of ten: counts 1 to 10 give 0, 11 to 20 give 1, 21 to 30 give 2, so the count
			// must lie in 1..30; e.g. 25 gives floor(2.4) = 2, Stamp_Reward3.
			int rewardIndex = (int)Math.Floor((stampCount - 1) / 10d);

			return this._nextSceneNames[rewardIndex];
		}

		/// <summary>
		/// 現在のスタンプカウントから適した演出を返します
		/// </summary>
		public PlayableDirector GetPlayableDirectorByStampCount()
		{
			int stampCount = GetStampCount();
			// Counts 1 to 5 map to 0 to 4 and then repeat, e.g. 7 gives 6 % 5 = 1, ShowStamp2; the
			// count must be at least 1, since C# % keeps the sign.
			int stampIndex = (stampCount - 1) % 5;
			TimelineName.Stamp timelineName = this._timelineNames[stampIndex];

			return this.GetPlayableDirector<TimelineName.Stamp, Data.Entity.TimelineEntity.Stamp>(timelineName);
		}

		/// <summary>
		/// 現在のスタンプのBGのindexを返します
		/// </summary>
		/// <returns></returns>
		public int GetBGIndex()
		{
			int stampCount = GetStampCount();
			// One background per five stamps: counts 1 to 5 give 0, 6 to 10 give 1, 30 gives 5.
			return (int)Math.Floor((stampCount - 1) / 5d);
		}

		private int GetStampCount()
		{
			// Same key that TempStampToPermanent writes; every derived index changes once that
			// list is replaced.
			return this.GetAvatarModelList("StampAvatarList").Count;
		}
	}
}
