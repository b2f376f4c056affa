/*
 * One carousel slot of the menu. Its Data is parsed from a dictionary record. Prepare waits for
 * the canvas group and the data, then derives x, z, depth and sorting order from the slot's offset
 * from center. Perform builds the building, the banner frame and, only when a movie image URL
 * exists, the movie panel. Move shifts the offset by one step through a timed three-stage
 * sequence. Hide fades the object out and then destroys it.
 */
using UnityEngine;
using ZennoVik.Assemblies;
using ZennoVik.Assemblies.Core;
using ZennoVik.Libraries;
using ZennoVik.Utilities;
using ZennoVik.Tweens;
using System.Collections;
using Rect = ZennoVik.Assemblies.Core.Rect;

namespace ZennoVik.UI.Menu
{
	public class Item : Rect
	{
		/// <summary>
		/// Offset from the centered slot. It is multiplied by 400 for x and by 20 for the depth and
		/// z falloff, so larger magnitudes sit further out and further back.
		/// </summary>
		public enum RelativePosition
		{
			Left4 = -4,
			Left3 = -3,
			Left2 = -2,
			Left1 = -1,
			Center = 0,
			This = Center,
			Right1 = 1,
			Right2 = 2,
			Right3 = 3,
			Right4 = 4,
		}

		public enum Type
		{
			App = 1,
			Bundle = 2,
			Pavilion = 3,
		}

		public class Data
		{
			public int index;
			public int id;
			public int applicationMenuId;
			public int applicationId;
			public Type type;
			public string code;
			public string URLMarket;
			public string URLScheme;
			public string URLImageBanner;
			public string URLImageBuilding1;
			public string URLImageBuilding2;
			public string URLImageMovie;

			/// <summary>
			/// Numeric fields are unboxed through long, so each numeric entry must hold a boxed
			/// long; any other boxed type or a null value throws.
			/// </summary>
			public Data(
				int applicationMenuId,
				IDictionary item,
				int index)
			{
				this.applicationMenuId = applicationMenuId;
				this.index = index;
				id = (int)(long)item["id"];
				applicationId = (int)(long)item["application_id"];
				type = (Type)(int)(long)item["type"];
				code = (string)item["code"];
				URLMarket = (string)item["url_market"];
				URLScheme = (string)item["url_scheme"];
				URLImageBanner = (string)item["url_image_banner"];
				URLImageBuilding1 = (string)item["url_image_building1"];
				URLImageBuilding2 = (string)item["url_image_building2"];
				URLImageMovie = (string)item["url_image_movie"];
			}
		}

		RelativePosition _relativePosition;

		public RelativePosition relativePosition
		{
			get => _relativePosition;
			set
			{
				if (_relativePosition != value)
				{
					_relativePosition = value;
				}
			}
		}

		Data _data;

		public Data data
		{
			get => _data;
			set => _data = value;
		}

		public ItemBannerFrame itemBannerFrame;
		public ItemMovie itemMovie;

		public override void Prepare ()
		{
			base.Prepare();

			onPrepareDelegateList.Add(() =>
			{
				AddCanvasGroup(true, true, false);
				return true;
			});

			onPrepareDelegateList.Add(() =>
			{
				// Fails this step while the canvas group or the data is still missing.
				if (null == uCanvasGroup) return false;
				if (data == null) return false;
				// For Right2: x = 800 and z = -(100 - 2*20) = -60. For Center: x = 0 and z = -100.
				position = new Vector3(
					(int)relativePosition * 400f,
					0f,
					-(100f - Mathf.Abs((int)relativePosition) * 20f)
				);
				// Subtracts from the current depth and sorting order; Left2 or Right2 lowers each
				// by 40.
				depth -= Mathf.Abs((int)relativePosition) * 20;
				sortingOrder -= Mathf.Abs((int)relativePosition) * 20;
				return true;
			});
		}

		public override System.Collections.IEnumerator Perform ()
		{
			yield return StartCoroutine(base.Perform());

			Instantiate<ItemBuilding>();
			itemBannerFrame = Instantiate<ItemBannerFrame>();

			if (!string.IsNullOrEmpty(data.URLImageMovie))
			{
				itemMovie = Instantiate<ItemMovie>();
			}
		}

		public void Move(Container.MoveDirection moveDirection)
		{
			// Returns without queuing anything while a sequence named Move already exists.
			if (sequence.Exists(nameof(Move))) return;
			sequence.InitOrLoad(nameof(Move)).Add(() =>
			{
				// The centered slot is leaving center, so its movie hides and its banner stops
				// taking input.
				if (relativePosition == RelativePosition.Center)
				{
					if (null != itemMovie)
					{
						itemMovie.Hide();
					}
				}

				itemBannerFrame.itemBannerImage.eventReceivable = false;

				// The offset moves against the direction. With direction 1, Right1 becomes Center
				// and Center becomes Left1.
				relativePosition = (RelativePosition)((int)relativePosition - (int)moveDirection);
				MoveByX(400f * -(int)moveDirection, 0.25f, EaseType.linear);
				itemBannerFrame.Move(moveDirection);
			})
			.Wait(0.125f)
			.Add(() =>
			{
				// At mid-move, depth and sorting order are set absolutely rather than relatively:
				// Center gives 100 and Left1 gives 80.
				depth = 100 - Mathf.Abs((int)relativePosition) * 20;
				sortingOrder = 100 - Mathf.Abs((int)relativePosition) * 20;
			})
			.Wait(0.125f)
			.Add(() =>
			{
				// Z is updated after both 0.125 second waits, once the 0.25 second x tween has run
				// its length.
				position = new Vector3(
					position.x,
					position.y,
					-(100f - Mathf.Abs((int)relativePosition) * 20f)
				);
				
				// Only the slot that arrives at center re-enables banner input and shows its
				// movie.
				if (relativePosition == RelativePosition.Center)
				{
					itemBannerFrame.itemBannerImage.eventReceivable = true;
					if (null != itemMovie)
					{
						itemMovie.Show();
					}
				}
			})
			.Run();
		}

		public void Hide()
		{
			// Fades out over 0.125 seconds, then destroys the whole GameObject along with its
			// children.
			sequence.Init(nameof(Hide)).Add(() =>
			{
				FadeOut(0.125f, EaseType.linear);
			})
			.Wait(0.125f)
			.Add(() =>
			{
				Destroy(gameObject);
			})
			.Run();
		}
	}
}
