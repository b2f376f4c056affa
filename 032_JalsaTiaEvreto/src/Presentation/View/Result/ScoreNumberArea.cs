/*
 * Shows the result number as digit images once the presenter reports that its hide effect has
 * finished. At that point it reads the wait line size from the presenter and creates one number
 * prefab copy per decimal digit. Each copy shows the black digit sprite for its value.
 */
using System;
using CAFU.Core.Presentation.View;
using JalsaTia.Common.Button.Presentation.View;
using JalsaTia.Evreto.Presentation.Presenter;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

namespace JalsaTia.Evreto.Presentation.View.Result
{
	/// <summary>
	/// スコア表示エリア
	/// </summary>
	public class ScoreNumberArea : UIBehaviour , IButtonView
	{
		private GameObject NumberPrefab
		{
			get
			{
				return numberPrefab;
			}
		}

		protected override void Start()
		{
			// HIDE演出が終わったら、リザルト数字を表示する
			this.GetPresenter().OnFinishHide()
				.Subscribe(_ =>
				{
					// The value is read inside the callback, so it is the size at the moment the
					// hide effect ends, not at Start.
					var waitLineSize = this.GetPresenter().GetWaitLineSize();
					SetDigit(waitLineSize);
				});
		}

		private void SetDigit(int n)
		{
			// Walks the digit string from the end; for 42 the image for 2 is created before the
			// image for 4.
			for (var i = n.ToString().Length - 1; i >= 0; i--)
			{
				var m = int.Parse(n.ToString().ToCharArray()[i].ToString());

				var numberObj = Instantiate(NumberPrefab, transform);
				numberObj.GetComponent<Image>().sprite = this.GetPresenter().GetBlackDigitEntity(m).Value;
			}
		}

		[SerializeField] private GameObject numberPrefab;
	}
}
