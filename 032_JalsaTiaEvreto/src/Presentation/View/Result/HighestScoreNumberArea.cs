/*
 * Shows the highest score as a row of digit images: Start asks the presenter for the score, then
 * SetDigit creates one copy of the number prefab under this object for each decimal digit. Each
 * copy's Image gets the presenter's black digit sprite for that digit.
 */
using CAFU.Core.Presentation.View;
using JalsaTia.Common.Button.Presentation.View;
using UniRx.Triggers;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

namespace JalsaTia.Evreto.Presentation.View.Result
{
	/// <summary>
	/// 最高スコア 数字エリア
	/// </summary>
	public class HighestScoreNumberArea : UIBehaviour , IButtonView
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
			var highestScore = this.GetPresenter().GetHighestScore();
			SetDigit(highestScore);
		}

		private void SetDigit(int n)
		{
			// Digits are read from the last character to the first, so the least significant digit
			// is created first; for 305 the children are added as 5, 0, then 3.
			for (var i = n.ToString().Length - 1; i >= 0; i--)
			{
				var m = int.Parse(n.ToString().ToCharArray()[i].ToString());
				var numberObj = Instantiate(NumberPrefab, this.transform);
				numberObj.GetComponent<Image>().sprite = this.GetPresenter().GetBlackDigitEntity(m).Value;
			}
		}
        
		[SerializeField] private GameObject numberPrefab;
	}
}
