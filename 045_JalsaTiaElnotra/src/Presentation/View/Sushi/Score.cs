/*
 * Shows the score as two digit images. Each score model the presenter emits on increment supplies
 * both sprites, and SetNativeSize resizes each image to its new sprite.
 */
using CAFU.Core.Presentation.View;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace JalsaTia.Elnotra.Presentation.View.Sushi
{
	public class Score : MonoBehaviour, IView
	{
		[SerializeField]
		private Image number2Image = default;
		public Image Number2Image => this.number2Image;

		[SerializeField]
		private Image number1Image = default;
		public Image Number1Image => this.number1Image;

		private void Start()
		{
			this.GetPresenter().OnIncrementScoreAsObservable()
				.Subscribe(scoreModel =>
				{				
					this.Number2Image.sprite = scoreModel.Digit2Image;
					this.Number2Image.SetNativeSize();
					this.Number1Image.sprite = scoreModel.Digit1Image;
					this.Number1Image.SetNativeSize();
				});
		}
	}
}
