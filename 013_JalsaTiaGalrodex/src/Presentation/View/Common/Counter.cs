/*
 * Shows a number from 0 to 99 as two digit images, taking each digit's sprite from numberSprites,
 * which must hold at least ten sprites indexed by digit.
 */
using UnityEngine;
using UnityEngine.UI;
using CAFU.Core.Presentation.View;

namespace JalsaTia.Galrodex.Presentation.View.Common
{
	public class Counter : MonoBehaviour, IView
	{
		private const int MaximumNumber = 99;
		
		private Sprite[] NumberSprites => numberSprites;
		
		[SerializeField] private Sprite[] numberSprites; 
		
		public Image Digit01Img => digit01Img;
		[SerializeField] private Image digit01Img;
		
		public Image Digit02Img => digit02Img;
		[SerializeField] private Image digit02Img;

		protected virtual void Start()
		{
		}

		protected void ShowCount(int count)
		{
			// For example, 42 shows 4 and 2, 7 hides the tens image, and 150 is clamped to 99.
			count = Mathf.Clamp(count, 0, MaximumNumber);
			Digit02Img.gameObject.SetActive(count >= 10);

			Digit01Img.sprite = NumberSprites[count % 10];
			Digit02Img.sprite = NumberSprites[count / 10];
		}
	}
}
