/*
 * Draws the score as a row of digit images. The row starts at 0 and is rebuilt from scratch on
 * every score change the presenter reports.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using CAFU.Core.Presentation.View;
using UniRx;
using UniRx.Triggers;
using JalsaTia.Evreto.Application.Enumerate;
using JalsaTia.Evreto.Presentation.Presenter;
using CAFU.Generics.Data.Entity;

namespace JalsaTia.Evreto.Presentation.View.Attendant
{
	public class NumberArea : UIBehaviour, IView
	{
		// ========================================
		//	MonoBehaviour variables
		// ========================================
		[SerializeField] Image numberPrefab = default;

		protected override void Start()
		{
			SetDigit(0);

			// 点数
			this.GetPresenter().OnChangeScoreAsObservable().Subscribe(SetDigit).AddTo(this);
		}

        private void SetDigit(int n)
		{
			// 既存の数字消す
            foreach (Transform trans in transform)
			{
                Destroy(trans.gameObject);
			}

			// 数字生成&配置
            string str = n.ToString();
            // Digits are created from the last character backwards, so the ones digit becomes the
            // first child: 305 yields images for 5, 0 and 3 in that order. Each character must
            // parse as a digit, so n is expected to be non-negative.
            for (int i = str.Length - 1; i >= 0; i--)
			{
                int k = int.Parse(str[i].ToString());
				var image = Instantiate(numberPrefab, transform);
				image.sprite = this.GetPresenter().GetBlackDigitEntity(k).Value;
			}
        }
    }
}
