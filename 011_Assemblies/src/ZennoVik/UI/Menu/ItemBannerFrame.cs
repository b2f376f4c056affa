/*
 * Holds the banner image and sizes and lifts it by the owning Item's offset, using two lookup
 * tables. The centered banner is full size and raised to 200, while side banners shrink and drop.
 * Prepare applies the table values at once. Move tweens to them over 0.25 seconds, reading the
 * offset that Item.Move has already updated.
 */
using System.Collections.Generic;
using UnityEngine;
using ZennoVik.Assemblies;
using ZennoVik.Assemblies.Core;
using ZennoVik.Libraries;
using ZennoVik.Utilities;
using ZennoVik.Tweens;
using Image = ZennoVik.Assemblies.Core.Image;

namespace ZennoVik.UI.Menu
{
	public class ItemBannerFrame : Image, IAssemblySprite
	{
		/// <summary>
		/// Only offsets Left3 through Right3 have entries, so every lookup needs an offset within
		/// ±3.
		/// </summary>
		static Dictionary<Item.RelativePosition, float> _positionYMap = new Dictionary<Item.RelativePosition, float>() {
			{ Item.RelativePosition.Left3, -20f },
			{ Item.RelativePosition.Left2, -20f },
			{ Item.RelativePosition.Left1, 20f },
			{ Item.RelativePosition.Center, 200f },
			{ Item.RelativePosition.Right1, 20f },
			{ Item.RelativePosition.Right2, -20f },
			{ Item.RelativePosition.Right3, -20f }
		};

		static Dictionary<Item.RelativePosition, float> _scaleMap = new Dictionary<Item.RelativePosition, float>() {
			{ Item.RelativePosition.Left3, 0.5f },
			{ Item.RelativePosition.Left2, 0.5f },
			{ Item.RelativePosition.Left1, 0.6f },
			{ Item.RelativePosition.Center, 1f },
			{ Item.RelativePosition.Right1, 0.6f },
			{ Item.RelativePosition.Right2, 0.5f },
			{ Item.RelativePosition.Right3, 0.5f }
		};

		public ItemBannerImage itemBannerImage;

		public override void Prepare ()
		{
			base.Prepare();

			onPrepareDelegateList.Add(() =>
			{
				scale = Vector3.one * _scaleMap[this.GetItem().relativePosition];
				position = new Vector3(0f, _positionYMap[this.GetItem().relativePosition], 0f);
				
				return true;
			});
		}

		public override System.Collections.IEnumerator Perform ()
		{
			yield return StartCoroutine(base.Perform());

			itemBannerImage = Instantiate<ItemBannerImage>();
		}

		public void Move(Container.MoveDirection moveDirection)
		{
			// Returns for the outermost offsets, which have no table entries, and leaves the scale
			// and height unchanged.
			if (this.GetItem().relativePosition == Item.RelativePosition.Left4 ||
			    this.GetItem().relativePosition == Item.RelativePosition.Right4)
			{
				return;
			}
			// Arriving at Center tweens the scale to 1 and y to 200; arriving at Right1 tweens the
			// scale to 0.6 and y to 20.
			ScaleTo(_scaleMap[this.GetItem().relativePosition], _scaleMap[this.GetItem().relativePosition], 0.25f, EaseType.linear);
			MoveToY(_positionYMap[this.GetItem().relativePosition], 0.25f, EaseType.linear);
		}
	}
}
