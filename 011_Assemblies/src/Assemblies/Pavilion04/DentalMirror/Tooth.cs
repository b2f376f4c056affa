/*
 * One of 20 teeth, ten upper and ten lower, each named and placed by its index. Container sets the
 * index after creation, calls Check with every drag position, and calls Move to scroll the tooth
 * vertically. Once hit, a tooth is marked disabled, becomes opaque and plays its sound. Later
 * Check calls return at once.
 */
using System.Collections;
using ZennoVik;
using ZennoVik.Assemblies;
using static ZennoVik.Assemblies.Base;
using ZennoVik.Assemblies.Core;
using ZennoVik.Libraries;
using ZennoVik.Tweens;
using static ZennoVik.Utilities.Sequence;
using UnityEngine;

namespace Assemblies.Pavilion04.DentalMirror
{
	public class Tooth : Image, IAssemblySprite
	{
		public static int ROW_AMOUNT = 10;

		public static int TOTAL_AMOUNT = ROW_AMOUNT * 2;

		private bool _disabled = false;
		private int _index = -1;

		/// <summary>
		/// Indexed by tooth index. Entries 0–9 are the upper row and 10–19 the lower row, placed
		/// much further down on y.
		/// </summary>
		private Vector2[] positions = new Vector2[] {
			new Vector2(-695, -810),
			new Vector2(-593, -532),
			new Vector2(-470, -330),
			new Vector2(-285, -215),
			new Vector2(-98, -150),
			new Vector2(103, -155),
			new Vector2(290, -217),
			new Vector2(472, -333),
			new Vector2(594, -528),
			new Vector2(695, -811),
			new Vector2(-694, -1697),
			new Vector2(-594, -2015),
			new Vector2(-472, -2273),
			new Vector2(-290, -2387),
			new Vector2(-102, -2425),
			new Vector2(99, -2429),
			new Vector2(286, -2389),
			new Vector2(470, -2275),
			new Vector2(594, -2018),
			new Vector2(696, -1699),
		};

		public int index
		{
			get
			{
				return _index;
			}
			set
			{
				if (_index != value) {
					_index = value;
				}
			}
		}

		/// <summary>
		/// 
		/// </summary>
		/// <value><c>true</c> if disabled; otherwise, <c>false</c>.</value>
		public bool disabled
		{
			get
			{
				return _disabled;
			}
			set
			{
				if (_disabled != value) {
					_disabled = value;
				}
			}
		}


		public override void Prepare()
		{
			base.Prepare();

			onPrepareDelegateList.Add(delegate () {
				// Until Container assigns an index, this step reports not ready.
				if (index == -1) {
					return false;
				}
				// Image numbers count from 1 within each row: index 3 gives tooth_upper_04 and
				// index 12 gives tooth_lower_03.
				if (index < ROW_AMOUNT) {
					// Upper
					imageName = "tooth_upper_{0:D2}".Sprintf(index + 1);
				} else {
					// Lower
					imageName = "tooth_lower_{0:D2}".Sprintf(index - ROW_AMOUNT + 1);
				}
				position = positions[index];

				return true;
			});
		}

		public override IEnumerator Perform()
		{
			yield return StartCoroutine(base.Perform());
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="position">Position.</param>
		public void Check(Vector2 position)
		{
			if (disabled) {
				return;
			}
			Vector2 location = gameObject.GetLocalPositionFromRoot();

			// The hit box is centred horizontally on the location but extends downward from it.
			// For a 100×120 rect at (-98,-150), x must lie in (-148,-48) and y in (-270,-150),
			// with exclusive bounds.
			if (location.x - rect.sizeDelta.x / 2 < position.x && position.x < location.x + rect.sizeDelta.x / 2) {
				if (location.y - rect.sizeDelta.y < position.y && position.y < location.y) {
					disabled = true;

					// The clip name uses the index counted from 0, so tooth 0 plays SE_check_00,
					// unlike the image names.
					ResourceLoader.instance.Play (Container.RESOURCE_PREFIX + "SE_check", "SE_check_{0:D2}".Sprintf(index), true);
					alpha = 1.0f;
				}
			}
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="moveY">Move y.</param>
		/// <param name="duration">Duration.</param>
		public void Move(float moveY, float duration)
		{
			MoveByY(moveY, duration, EaseType.easeInOutSine);
		}
	}
}
