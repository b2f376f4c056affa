/*
 * Shows one player's scored items as pooled cells in a grid, then plays their score-up animations
 * one after another. Once the lazy event hook reports start, it subscribes to the item list for
 * PlayOrder and rebuilds the cells on each update. When the item timeline stops, it waits a delay
 * set by PlayOrder before triggering each cell's Show.
 */
using UnityEngine;
using UniRx;
using UniRx.Triggers;
using System;
using JalsaTia.Solbevio.Presentation.View.Grading;
using JalsaTia.Solbevio.Presentation.Presenter;
using CAFU.Core.Presentation.View;
using CAFU.Timeline.Presentation.Presenter;
using JalsaTia.Solbevio.Application.Enumerates;
using JalsaTia.Solbevio.Data.Entity;
using CAFU.LazyEventHook.Presentation.Presenter;

namespace JalsaTia.Solbevio.Presentation.View.Common
{
	[RequireComponent(typeof(UnityEngine.UI.GridLayoutGroup))]
	public class ScoredItemList : MonoBehaviour, IView
	{
		/// <summary>
		/// 0-indexed
		/// </summary>
		public int PlayOrder;

		public ScoredItemCell Prefab;

		ItemPool<ScoredItemCell> Pooling;

		void Start ()
		{
			// The pool builds cells from Prefab under this transform, so Render and ShowScoreUp
			// both work through its children.
			Pooling = new ItemPool<ScoredItemCell>(Prefab, transform);

			this.GetPresenter<ILazyEventHookPresenter> ()
				.StartedAsObservable
				.Subscribe(_ => {
					OnStarted();
				}).AddTo(this);

			this.GetPresenter ()
				.GetPlayableDirector (TimelineName.Grading.ShowItem)
				.OnBehaviourStopAsObservable()
				.SelectMany(_ => Observable.Timer(TimeSpan.FromSeconds((float)1 + PlayOrder * 0.5F)))
				.Subscribe(_ => {
					ShowScoreUp();
				})
				.AddTo(this);
		}

		void OnStarted() {
			this.GetPresenter<IPlayerItemPresenter> ()
				.GetPlayerItemListAsObservable(PlayOrder)
				.Subscribe (Render)
				.AddTo(this);
		}

		void Render(System.Collections.Generic.IList<JalsaTia.Solbevio.Domain.Model.ItemModel> itemList) {

			// Every current cell goes back to the pool before one cell is rented per model; an
			// empty list leaves none rented.
			for (int i = 0; i < transform.childCount; i++) {
				var context = transform.GetChild (i).GetComponent<ScoredItemCell> ();
				Pooling.Return (context);
			}
			for (int i = 0; i < itemList.Count; i++) {
				var context = Pooling.Rent ();
				context.Render (itemList [i]);
			}
		}

		void ShowScoreUp() {
			for (int i = 0; i < transform.childCount; i++) {
				// The copy gives each timer its own child; child i shows after i × 0.1 s.
				var index = i;
				Observable.Timer (TimeSpan.FromSeconds (index * 0.1F))
					.Subscribe (_ => transform.GetChild (index).GetComponent<ScoredItemCell> ().Show())
					.AddTo (this);
			}
		}
	}
}
