/*
 * Shows the point total as one sprite per digit image and redraws on every value the point
 * presenter emits.
 */
using System.Collections.Generic;
using CAFU.Core.Presentation.View;
using CAFU.Point.Presentation.Presenter;
using UnityEngine;
using System.Linq;
using UnityEngine.UI;
using UniRx;

using System;

namespace JalsaTia.Soltadex.Presentation.View.BloodVessel
{
	public class ScorePlate : MonoBehaviour, IView
	{
		[SerializeField] private List<Sprite> _numberImageList;
		[SerializeField] private List<Image> _digits;

		void Start()
		{
			this.GetPresenter<IPointPresenter>().GetPointAsObservable()
				.Subscribe(Render)
				.AddTo(this);
		}

		private void Render(int point)
		{
			if (point >= 999)
			{
				point = 999;
			}

			// The zero-padded format has one digit per image. With 3 images, point 42 becomes
			// "042", which is reversed to [2,4,0] so that _digits[0] is the ones place.
			// _numberImageList is indexed by digit, so it needs sprites for 0–9 in order.
			var placeholder = new string('0', _digits.Count);
			List<int> spriteIndice = point.ToString(placeholder).Select(c =>
			{
				var s = c.ToString();
				return int.Parse(s);
			}).Reverse().ToList();

			var i = 0;
			_digits.ForEach(d =>
			{
				var index = spriteIndice[i];
				var sprite = _numberImageList[index];
				d.sprite = sprite;

				// Leading zeros are hidden. The ones digit always shows, and digit i shows only
				// when point >= 10^i. For 42, the hundreds image (i=2) needs 100 and stays hidden.
				var shouldShow = i == 0 || point >= Math.Pow(10, i);
				d.gameObject.SetActive(shouldShow);
				i++;
			});

		}
	}
}
