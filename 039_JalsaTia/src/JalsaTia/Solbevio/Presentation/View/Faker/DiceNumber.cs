/*
 * Shows a die face by choosing a sprite from the array assigned in the inspector.
 */
using CAFU.Core.Presentation.View;
using UnityEngine;
using UnityEngine.UI;

namespace JalsaTia.Solbevio.Presentation.View.Faker
{
	[RequireComponent(typeof(Image))]
	public class DiceNumber : MonoBehaviour, IView
	{
		[SerializeField]
		private Sprite[] diceSprites;

		private Sprite[] DiceSprites
		{
			get
			{
				return diceSprites;
			}
		}

		private Image Image
		{
			get;
			set;
		}

		private void Awake()
		{
			this.Image = GetComponent<Image>();
		}

		public void SetDiceNum(int num)
		{
			// Faces are 1-based: num 1 picks diceSprites[0] and num 6 picks diceSprites[5]. Any
			// num outside 1 to the array length throws.
			Image.sprite = diceSprites[num - 1];
		}
	}
}
