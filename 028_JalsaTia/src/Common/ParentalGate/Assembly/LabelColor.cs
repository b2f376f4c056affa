/*
 * Shows which colour to tap by swapping its Image sprite.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

// ReSharper disable CheckNamespace
namespace JalsaTia.Common.ParentalGate.Assembly
{
	public class LabelColor : MonoBehaviour
	{
		[SerializeField]
		private List<Sprite> spriteList;

		public List<Sprite> SpriteList => spriteList;

		private void Start()
		{
		}

		private void Update()
		{
		}

		public void SetCorrectColorLabel(ButtonStar.Color correctColorLabel)
		{
			// The enum value indexes spriteList directly, so the list needs sprites in Pink,
			// Yellow, Blue order.
			GetComponent<Image>().sprite = SpriteList[(int)correctColorLabel];
		}
	}
}
