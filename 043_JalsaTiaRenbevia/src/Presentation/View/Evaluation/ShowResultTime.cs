/*
 * Shows a time result, read from the presenter for the configured scene, as images for three whole
 * digits and two decimal digits. Each digit comes from numberImageList, indexed by digit value.
 * For example, 7.5 gives whole part 7 and decimals 50. Digits 0 and 1 are hidden because the value
 * is below 10, so the display reads 7, 5, 0.
 */
using CAFU.Core.Presentation.View;
using JalsaTia.Renbevia.Application.Enumerates;
using JalsaTia.Renbevia.Presentation.Presenter;

using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace JalsaTia.Renbevia.Presentation.View.Evaluation
{
	public class ShowResultTime : MonoBehaviour, IView
	{
		/// <summary>
		/// Upper limit of the two decimal digits after rounding.
		/// </summary>
		private const int MAXIMUM_NUMBER = 99;

		[SerializeField]
		private SceneName sceneName;
		private SceneName SceneName { get { return sceneName; } }

		[SerializeField]
		private List<Sprite> numberImageList;
		private List<Sprite> NumberImageList {get{return numberImageList;}}

		[SerializeField]
		private Image digit0;
		private Image Digit0 {get{return digit0;}}

		[SerializeField]
		private Image digit1;
		private Image Digit1 {get{return digit1;}}

		[SerializeField]
		private Image digit2;
		private Image Digit2 {get{return digit2;}}

		[SerializeField]
		private Image digit3;
		private Image Digit3 {get{return digit3;}}

		[SerializeField]
		private Image digit4;
		private Image Digit4 {get{return digit4;}}

		/// <summary>
		/// 開始処理
		/// </summary>
		private void Start()
		{
			Render(this.GetPresenter().GetTimeResult(SceneName));
		}

		/// <summary>
		/// 表示
		/// </summary>
		private void Render(float number)
		{
			var wholeNumber = (int)number;
			// The fraction is rounded to two places, away from zero at the midpoint, then scaled
			// to an integer. For example, 3.996 rounds to 1.00, which becomes 100.
			var decimalalNumber = (int)(Math.Round(number - wholeNumber, 2, MidpointRounding.AwayFromZero) * 100);
			// The clamp keeps the fraction within two digits, so 100 becomes 99 and 3.996 displays
			// as 3.99 rather than overflowing Digit3.
			decimalalNumber = Math.Min(decimalalNumber, MAXIMUM_NUMBER); // 小数点以下が99を超えないように補正する

			// 三桁目以下の表示/非表示
			Digit0.gameObject.SetActive(number >= 100);
			// Below 100, Digit0 still gets sprite index 0 but stays hidden. The same holds for
			// Digit1 below 10.
			Digit1.gameObject.SetActive(number >= 10);
			// 画像を切替える
			Digit0.sprite = NumberImageList[wholeNumber / 100];
			// Below 100 this is the tens digit directly. From 100 it takes the middle digit, so
			// 123 gives 2.
			Digit1.sprite = NumberImageList[wholeNumber < 100 ? wholeNumber / 10 : wholeNumber / 10 % 10];
			Digit2.sprite = NumberImageList[wholeNumber % 10];
			Digit3.sprite = NumberImageList[decimalalNumber / 10];
			Digit4.sprite = NumberImageList[decimalalNumber % 10];
		}
	}
}
