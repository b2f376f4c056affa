/*
 * One of six tooth sprites that fades as it is brushed. Container places them by index, with 0 to
 * 2 in the upper row and 3 to 5 in the lower row. On each drag it calls Check, and after five
 * separate hits the tooth fades out and reports brushed, which NextProcess tests. Each hit can
 * also start the brushing sound and spawn a bubble.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using ZennoVik;
using ZennoVik.Tweens;
using ZennoVik.Libraries;
using static ZennoVik.Assemblies.Base;
using ZennoVik.Assemblies.Core;

namespace Assemblies.Pavilion04.Brushing
{
	public class Teeth : Image, IAssemblySprite
	{
		private static int BRUSH_AMOUNT = 5;
		public static int ROW_AMOUNT = 3;
		public static int TOTAL_AMOUNT = ROW_AMOUNT * 2;

		/// <summary>
		/// The lower row sits far below the upper row and comes into view only after the Container
		/// scrolls everything by the background's move distance.
		/// </summary>
		private static Vector2[] POSITION_LIST = {
			new Vector2(-601f, -334f),
			new Vector2(1f, -151f),
			new Vector2(601f, -332f),
			new Vector2(-601f, -1697f),
			new Vector2(0f, -2386f),
			new Vector2(600f, -1698f)
		};

		private int _index = -1;
		private bool _brushed = false;
		private bool disabled = false;

		private int currentBrushedAmount = 0;

		public Teeth()
		{
		}

		public int index {
			get
			{
				return _index;
			}

			set
			{
				if (_index != value)
				{
					_index = value;
				}
			}
		}

		public bool brushed {
			get
			{
				return _brushed;
			}

			set
			{
				if (_brushed != value)
				{
					_brushed = value;
				}
			}
		}

		public override void Prepare()
		{
			base.Prepare();

			onPrepareDelegateList.Add(delegate()
			{
				// Reports not ready while index is still -1. The owner assigns index right after
				// Instantiate.
				if (index == -1)
					return false;

				if (index < ROW_AMOUNT)
				{
					imageName = "teeth_upper_{0:D2}".Sprintf(index + 1);
				}
				else
				{
					// Lower teeth are numbered from 1 within their own row, so index 4 gives 4 - 3
					// + 1 = 2, which is teeth_lower_02.
					imageName = "teeth_lower_{0:D2}".Sprintf(index - ROW_AMOUNT + 1);
				}

				position = POSITION_LIST[index];

				return true;
			});
		}

		public override IEnumerator Perform()
		{
			yield return StartCoroutine(base.Perform());
		}

		public void Check(Vector2 position)
		{
			if (brushed || disabled)
				return;

			// The hit test treats objectPosition as the centre of the top edge. It accepts points
			// within half the width to either side and within one full height below.
			Vector2 objectPosition = gameObject.GetLocalPositionFromRoot();

			if (objectPosition.x - rect.sizeDelta.x / 2f < position.x)
			{
				if (position.x < objectPosition.x + rect.sizeDelta.x / 2f)
				{
					if (objectPosition.y - rect.sizeDelta.y < position.y && position.y < objectPosition.y)
					{
						// Locks out further hits until the fade below finishes, so one stroke
						// counts once per 0.25 s.
						disabled = true;

						if (!ResourceLoader.instance.IsPlayingSE())
						{
							ResourceLoader.instance.PlaySE("Pavilion04/Brushing/SE_brushing", true, 0f, -1f);
						}

						// Bubbles appear on hits 1, 3 and 5 (counts 0, 2 and 4 before the
						// increment), which makes three bubbles per tooth.
						if (currentBrushedAmount % 2 == 0)
						{
							this.Instantiate<Bubble>();
						}

						currentBrushedAmount++;

						// On the fifth hit, brushed is set before the fade to 0. Disabled is never
						// cleared after that, so the tooth ignores later checks.
						if (currentBrushedAmount == BRUSH_AMOUNT)
						{
							sequence
								.Init("BrushedTeeth", false, -1)
								.Add(delegate()
								{
									brushed = true;
								})
								.AlphaToWithWait(this, 0f, 0.25f, EaseType.linear, LoopType.none)
								.Run();
						}
						else
						{
							sequence
								.Init("BrushingTeeth", false, -1)
								.AlphaToWithWait(this, 1f - (1f / BRUSH_AMOUNT * currentBrushedAmount), 0.25f, EaseType.linear, LoopType.none)
								.Add(delegate()
								{
									disabled = false;
								})
								.Run();
						}
					}
				}
			}
		}

		public void Move(float moveY, float duration)
		{
			MoveByY(moveY, duration, EaseType.easeInOutSine, LoopType.none);
		}
	}
}
