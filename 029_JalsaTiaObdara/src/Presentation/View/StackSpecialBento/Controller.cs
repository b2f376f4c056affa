/*
 * Ties the scene's single presenter to its timelines. Start logs a show event, activates
 * EventActivator, plays the BGM and then subscribes to presenter streams. A food placement that
 * passes the threshold check calls ReachThreshold, whose event shows the "next" button. A small
 * food type that fills every grid shows the clear button. A food type change plays the timeline
 * that the presenter maps it to, and clearing hides the button and plays Clear. When any of the
 * three button or clear timelines stops, EventActivator is activated again. Each subscription is
 * bound to this component's lifetime by AddTo.
 */
using System;
using System.Linq;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using CAFU.Core.Presentation.View;
using JalsaTia.Obdara.Presentetion.Presenter;
using JalsaTia.Obdara.Domain.Model;
using CAFU.Timeline.Presentation.Presenter;
using JalsaTia.Obdara.Application.Enumerate;
using JalsaTia.Obdara.Data.Entity;
using JalsaTia.Obdara.Utility;
using UnityModule;
using CAFU.Music.Presentation.Presenter;

namespace JalsaTia.Obdara.Presentation.View.StackSpecialBento
{
	public class Controller : Controller<Controller, StackSpecialBentoPresenter, StackSpecialBentoPresenter.Factory>
	{
		protected override void OnAwake()
		{
			base.OnAwake();
			// With a single touch, only one pointer drives the drag stream, which matches the one
			// selected food model that the presenter holds.
			Input.multiTouchEnabled = false;
		}

		protected override void OnStart()
		{
			base.OnStart();

			// The event name is the scene enum's name passed through CamelToSnake.
			JalsaTia.Common.FirebaseAnalytics.Utility.FirebaseAnalytics<JalsaTia.Obdara.Application.FirebaseAnalytics>.Instance.LogEventShow(Utility.StringExtension.CamelToSnake(SceneName.StackSpecialBento.ToString()));

			// This is activated once here, and again at the end of each timeline in the merged
			// stream below.
			Singleton<EventActivator>.Instance.Activate();
			this.GetPresenter().PlayMusic(MusicName.Bgm3);

			//しきい値を超えたらフェードインして出現
			this.GetPresenter()
				.OnSetFoodAsObservable()
				.Where(_ => this.GetPresenter().CheckReachThreashold())
				.Subscribe(_ => {
					// This call raises the presenter's reach-threshold stream, which the next
					// subscription turns into the "next" button.
					this.GetPresenter().ReachThreshold();
				})
				.AddTo(this);

			//しきい値に達したら
			this.GetPresenter()
				.OnReachThreasholdAsObservable()
				.Subscribe(_ => {

					// This runs on every threshold event, so the button timeline can be replayed.
					ShowButtonNext();

				})
				.AddTo(this);

			//フードが小さい、かつ、グリッドにフードが敷き詰められたら
			this.GetPresenter()
				.OnSetFoodAsObservable()
				.Where(_ => this.GetPresenter().IsFoodTypeSmall())
				.Where(_ => this.GetPresenter().CheckSetAllGrid())
				.Subscribe(_ => {

					//フードの数が規定数を満たした場合
					//ボタンを表示する
					//初めからゲームが始まるボタンを押したら始まる
					this.GetPresenter().GetPlayableDirector(TimelineName.StackSpecialBento.Show_ButtonClear).Play();
					
				})
				.AddTo(this);

			//フードの種類
			this.GetPresenter()
				.OnFoodTypeStateChanged()
				.Select(foodType => this.GetPresenter().GetTimelineNameByFoodType(foodType))
				.Subscribe(timelineName => {

					// Each food type change plays the timeline returned for that type, for example
					// when switching the icon set.
					this.GetPresenter().GetPlayableDirector(timelineName).Play();

				})
				.AddTo(this);

			//やり直すボタンを押した
			this.GetPresenter()
				.OnClearAsObservable()
				.Subscribe(_ => {

					//ボタンを戻す
					//初めからタイムラインを再生する
					this.GetPresenter().GetPlayableDirector(TimelineName.StackSpecialBento.Show_ButtonClear).Pause();
					// The clear button's show timeline is paused before Clear plays, so the two
					// timelines don't run at once.
					this.GetPresenter().GetPlayableDirector(TimelineName.StackSpecialBento.Clear).Play();

				})
				.AddTo(this);
			
			// Each stop of these three directors re-activates EventActivator.
			Observable.Merge(
				this.GetPresenter().GetPlayableDirector(TimelineName.StackSpecialBento.Show_ButtonNext).OnBehaviourStopAsObservable(),
				this.GetPresenter().GetPlayableDirector(TimelineName.StackSpecialBento.Show_ButtonClear).OnBehaviourStopAsObservable(),
				this.GetPresenter().GetPlayableDirector(TimelineName.StackSpecialBento.Clear).OnBehaviourStopAsObservable()).Subscribe(_ => 
				{
					Singleton<EventActivator>.Instance.Activate();
				}).AddTo(this);

		}

		/// <summary>
		/// 「つぎ」ボタンを表示させる
		/// </summary>
		private void ShowButtonNext()
		{
			//「つぎ」ボタンを出現させる
			var showButtonNext = this.GetPresenter().GetPlayableDirector(TimelineName.StackSpecialBento.Show_ButtonNext);
			// Rewinding first makes a repeated call restart the timeline from its beginning
			// instead of resuming it.
			showButtonNext.Rewaind();
			showButtonNext.Play();

		}


	}

	// ViewController
	public static class ViewExtension
	{
		/// <summary>
		/// The view argument is ignored and the Controller singleton's presenter is returned. Every
		/// view here therefore shares one presenter, and Controller.Instance must exist before any
		/// view calls this.
		/// </summary>
		public static StackSpecialBentoPresenter GetPresenter(this IView view)
		{
			return Controller.Instance.Presenter;
		}
	}
}
