/*
 * Moves a heart image to the next Heart on the result screen. Start hides the object and looks up
 * MovingHeartArea. EnterCenter then shows it, moves it under that area and collects every Heart in
 * reversed order. It then tweens toward the Heart at the index given by the presenter's
 * moving-heart count, and raises that count. Start must run before EnterCenter, because the area
 * is looked up there.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CAFU.Core.Presentation.View;
using JalsaTia.Common.Button.Presentation.View;
using UniRx;
using UnityEngine;
using UnityEngine.EventSystems;

namespace JalsaTia.Evreto.Presentation.View.Result
{
	/// <summary>
	/// プレイヤー移動用の心
	/// 各ゲームオブジェクトに配置したHeartを順番に移動していく処理
	/// </summary>
	public class MovingHeart : UIBehaviour , IButtonView
	{
		private GameObject movingHeartArea { get; set; }
		private List<Heart> heartList { get; set; }

		protected override void Start()
		{
			gameObject.SetActive(false);
			// Done after SetActive(false) on this object, so it only finds the area object if that
			// is still active.
			movingHeartArea = GameObject.Find("MovingHeartArea");
		}

		public void EnterCenter()
		{
			gameObject.SetActive(true);
			transform.SetParent(movingHeartArea.transform);
			SetHeartList();
			Move();
		}

		private void SetHeartList()
		{
			heartList = FindObjectsOfType(typeof(Heart)).Cast<Heart>().ToList();
			heartList.Reverse(); // CircleArea(ステージ番地?)とHeartが逆になっているため、Reverseする
		}

		private void Move()
		{
			// The count is read before it is raised, so each EnterCenter call targets the
			// following heart; with a count of 2, heartList[2] is used and the count becomes 3.
			var nextHeart = heartList[this.GetPresenter().GetMovingHeartCount()];
			this.GetPresenter().IncrementMovingHeartCount();
			
			// The position eases from the current spot to the target heart over 0.8 seconds, and
			// AddTo ends the subscription with this object.
			ObservableTween
				.Tween(transform.position, nextHeart.transform.position, 0.8f)
				.Subscribe(x =>
				{
					transform.position = x;
				})
				.AddTo(this);
		}
	}
}
