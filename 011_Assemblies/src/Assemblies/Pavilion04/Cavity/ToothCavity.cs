/*
 * A rectangular hit area over one tooth's cavity that counts hits for three treatment stages and
 * reports each hit to Container. Prepare places and sizes it from tables read by pattern and
 * tooth. Shave, Disinfect and Shape each test a point against the rectangle, close input and
 * report the new count. Each then either marks its stage done once the count reaches its target or
 * reopens input after half a second. Activate and Deactivate set the same eventReceivable flag
 * that these methods check and toggle.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using ZennoVik.Assemblies.Core;
using ZennoVik.Tweens;
using UDebug = UnityEngine.Debug;
using Rect = ZennoVik.Assemblies.Core.Rect;

namespace Assemblies.Pavilion04.Cavity
{
	public class ToothCavity : Rect
	{
		/// <summary>
		/// The number of hits each stage needs. Tooth.Shape also divides by SHAPE_AMOUNT for its
		/// alpha steps.
		/// </summary>
		public static int SHAVE_AMOUNT = 3;
		public static int DISINFECT_AMOUNT = 3;
		public static int SHAPE_AMOUNT = 3;

		/// <summary>
		/// Centres of the hit areas, read as [pattern][tooth].
		/// </summary>
		private static Vector2[][] POSITION_LIST = {
			new Vector2[]{ new Vector2(-550,150), new Vector2(0,50), new Vector2(610,-360), },
			new Vector2[]{ new Vector2(-580,-100), new Vector2(200,40), new Vector2(500,20), },
			new Vector2[]{ new Vector2(-750,60), new Vector2(-120,-320), new Vector2(580,-95), },
		};

		/// <summary>
		/// Widths and heights of the hit areas, read with the same indexing.
		/// </summary>
		private static Vector2[][] SIZE_LIST = {
			new Vector2[]{ new Vector2(275,200), new Vector2(500,400), new Vector2(250,150), },
			new Vector2[]{ new Vector2(250,200), new Vector2(300,300), new Vector2(250,350), },
			new Vector2[]{ new Vector2(500,400), new Vector2(300,200), new Vector2(300,200), },
		};


		/// <summary>
		/// -1 makes Prepare return false until the owner assigns an index.
		/// </summary>
		private int _index = -1;
		private bool _shaved;
		private bool _disinfected;
		private bool _shaped;


		/// <summary>
		/// Hit counters for each stage; nothing here resets them, so each stage completes only
		/// once.
		/// </summary>
		private int currentShavedAmount;
		private int currentDisinfectedAmount;
		private int currentShapedAmount;


		public ToothCavity()
		{
		}

		public int index { get { return _index; } set { if (_index != value) { _index = value; } } }
		public bool shaved { get { return _shaved; } set { if (_shaved != value) { _shaved = value; } } }
		public bool disinfected { get { return _disinfected; } set { if (_disinfected != value) { _disinfected = value; } } }
		public bool shaped { get { return _shaped; } set { if (_shaped != value) { _shaped = value; } } }

		public override void Prepare()
		{
			base.Prepare();
			onPrepareDelegateList.Add(() =>
			{
				if (index == -1) return false;
				position = POSITION_LIST[Container.instance.teethPatternIndex][index];
				size = SIZE_LIST[Container.instance.teethPatternIndex][index];
				return true;
			});
		}

		public override IEnumerator Perform()
		{
			yield return StartCoroutine(base.Perform());
		}

		public void Activate() { eventReceivable = true; }

		public void Deactivate() { eventReceivable = false; }

		public void Shave(Vector2 position)
		{
			// Hits are ignored once the stage is done or while input is closed, which includes the
			// half-second pause after each hit.
			if (shaved || !eventReceivable) return;
			if (IsHit(position))
			{
				// Input closes before reporting, so hits that arrive before the pause ends are
				// dropped.
				eventReceivable = false;
				currentShavedAmount++;
				Container.instance.Shave(index, currentShavedAmount, position);

				// With SHAVE_AMOUNT 3, hits 1 and 2 reopen input after 0.5 s, while hit 3 sets
				// shaved and leaves input closed.
				if (currentShavedAmount == SHAVE_AMOUNT)
				{
					shaved = true;
				}
				else
				{
					sequence.Init("Shave")
						.Wait(0.5f)
						.Add(() =>
							{
								eventReceivable = true;
							})
					.Run();
				}
			}
		}

		public void Disinfect(Vector2 position)
		{
			if (disinfected || !eventReceivable) return;
			if (IsHit(position))
			{
				eventReceivable = false;
				currentDisinfectedAmount++;
				// Unlike Shave, this reports only the tooth index and the count, not the hit
				// point.
				Container.instance.Disinfect(index, currentDisinfectedAmount);

				if (currentDisinfectedAmount == DISINFECT_AMOUNT)
				{
					disinfected = true;
				}
				else
				{
					sequence.Init("Disinfect")
						.Wait(0.5f)
						.Add(() =>
							{
								eventReceivable = true;
							})
					.Run();
				}
			}
		}

		public void Shape(Vector2 position)
		{
			if (shaped || !eventReceivable) return;
			if (IsHit(position))
			{
				eventReceivable = false;
				currentShapedAmount++;
				Container.instance.Shape(index, currentShapedAmount);

				// Reaching SHAPE_AMOUNT leaves input closed; the stages before it reopen input
				// after half a second.
				if (currentShapedAmount == SHAPE_AMOUNT)
				{
					shaped = true;
				}
				else
				{
					sequence.Init("Shape")
						.Wait(0.5f)
						.Add(() =>
							{
								eventReceivable = true;
							})
					.Run();
				}
			}
		}

		public bool IsHit(Vector2 position)
		{
			// Treats position as the centre and rect.sizeDelta as the full extent, with strict
			// bounds, so a point exactly on an edge misses. A centre of (0, 50) with size (500,
			// 400) accepts x in (-250, 250) and y in (-150, 250).
			return this.position.x - rect.sizeDelta.x / 2f < position.x
				&& this.position.x + rect.sizeDelta.x / 2f > position.x
				&& this.position.y - rect.sizeDelta.y / 2f < position.y
				&& this.position.y + rect.sizeDelta.y / 2f > position.y;
		}
	}
}
