/*
 * Removes a bacteria on tap and awards one point, reaching the spawner and point presenters
 * through GetPresenter.
 */
using System;
using UniRx;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UniRx.Triggers;
using CAFU.Core.Presentation.View;
using UnityModule;
using JalsaTia.Common.Button.Presentation.View;
using CAFU.Spawner.Utility;
using JalsaTia.Soltadex.Domain.Model;
using CAFU.Core.Presentation.Presenter;
using CAFU.Spawner.Presentation.Presenter;
using CAFU.Point.Presentation.Presenter;

namespace JalsaTia.Soltadex.Presentation.Prototype.View.BloodVessel
{
	/// <summary>
	/// (バクテリア用)タップしたら消える
	/// </summary>
	public class KillOnTap : UIBehaviour, IButtonView
	{
		/// <summary>
		/// 元のオブジェクト
		/// </summary>
		public SpawnObject Container;

		/// <summary>
		/// The chain waits for a pointer down, then for the first tap after it, and takes only that
		/// one, so each enable kills at most once. TakeUntilDisable ends the chain on disable, and
		/// a later OnEnable subscribes again.
		/// </summary>
		protected override void OnEnable()
		{
			base.OnEnable();
			this.RegisterEventActivationHandler(true);

			// ポインターが接触して最初から2回以上はイベントを監視しない
			// OnPointerDownEventを購読して監視する
			this.OnPointerDownAsObservable()
				.SelectMany(_ => this.TapAsObservable().First())
				.First()
				.TakeUntilDisable(this)
				.Subscribe(_ => this.Kill())
				.AddTo(this);
		}

		void Kill()
		{
			// The object is killed before the point is added, and each kill adds exactly 1.
			this.GetPresenter<IMultipleSpawnerPresenter>().KillObject(this.Container);
			this.GetPresenter<IPointPresenter>().AddPoint(1);
		}
	}
}
