/*
 * Shows the two-digit score on the menu. At Start it copies the score model's two digit sprites
 * into the images set in the Inspector.
 */
using CAFU.Core.Presentation.View;
using UnityEngine;
using UnityEngine.UI;

namespace JalsaTia.Elnotra.Presentation.View.Menu
{
	// スコアビューです
	public class Score : MonoBehaviour, IView
	{
		// Inspector
		[SerializeField]
		Image digit2Image; // 桁2の画像です

		// Inspector
		[SerializeField]
		Image digit1Image; // 桁1の画像です

		// スコア桁 2 です
		public Image Digit2Image { get { return this.digit2Image; } }

		// スコア桁 1 です
		public Image Digit1Image { get { return this.digit1Image; } }

		/// <summary>
		/// SetNativeSize after each sprite change resizes the image to that sprite, so digits of
		/// different widths are not stretched.
		/// </summary>
		void Start()
		{
			// スコアモデルを取得します
			var scoreModel = this.GetPresenter().GetScoreModel();

			// 桁2の画像を更新します
			this.Digit2Image.sprite = scoreModel.Digit2Image;
			this.Digit2Image.SetNativeSize();

			// 桁1の画像を更新します
			this.Digit1Image.sprite = scoreModel.Digit1Image;
			this.Digit1Image.SetNativeSize();
		}
	}
}
