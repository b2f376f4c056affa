/*
 * Holds the pie during the jelly and cut steps. PutJelly builds up the jelly layer. PrepareCut
 * swaps the whole pie for separate piece images and starts listening for drags. OnDrag adds up
 * drag distance, and every time the total passes 100 it reports a cut to the container and slides
 * a piece away. dragCount also works as a lock between strokes.
 */
using System.Collections;
using UnityEngine.EventSystems;

namespace Assemblies.Pavilion01.ApplePie03
{
	using ZennoVik.Assemblies.Core;
	using UnityEngine;

	public class Sponge : ZennoVik.Assemblies.Core.Image, IAssemblySprite
	{
		public enum CutState : int
		{
			Half = 0,
			Quarter,
			OneEighth
		}

		CutState cutState = CutState.Half;
		/// <summary>
		/// A value of -10 blocks drags until the stroke ends, and -1 blocks them for good after the
		/// final cut.
		/// </summary>
		float dragCount = 0f;

		Jelly jelly = null;
		SpongeHalf half = null;
		SpongeQuartar quatar = null;
		SpongeCutOne cutOne = null;

		public override void Prepare()
		{
			base.Prepare();

			this.onPrepareDelegateList.Add(() =>
			{
				return true;
			});
		}

		public override IEnumerator Perform()
		{
			yield return StartCoroutine(base.Perform());
		}

		/// <summary>
		/// state 1 creates the jelly, and states 2 to 4 each add 0.25 alpha, 0.75 in total; a call
		/// with any other state before state 1 would find jelly still null.
		/// </summary>
		public void PutJelly(int state)
		{
			if (state == 1)
			{
				jelly = this.Instantiate<Jelly>();
			}
			else
			{
				jelly.alpha += 0.25f;
			}
		}

		public void PrepareCut()
		{
			eventReceivable = true;

			this.AddEventHandler(UnityEngine.EventSystems.EventTriggerType.Drag, OnDrag);
			this.AddEventHandler(UnityEngine.EventSystems.EventTriggerType.EndDrag, OnEndDrag);

			half = this.Instantiate<SpongeHalf>();
			quatar = this.Instantiate<SpongeQuartar>();
			cutOne = this.Instantiate<SpongeCutOne>();
			// This piece is not stored because nothing here moves it.
			this.Instantiate<SpongeCutTwo>();

			// The whole sponge and its jelly are hidden so that only the piece images show.
			this.alpha = 0f;
			jelly.alpha = 0f;
		}

		void OnEndDrag(PointerEventData eventData)
		{
			// Only the -10 lock is released; the -1 set after the last cut is never cleared, so
			// later drags are ignored.
			if (dragCount == -10)
			{
				dragCount = 0;
			}
		}

		void OnDrag(PointerEventData eventData)
		{
			if (dragCount < 0) return;

			switch (cutState)
			{
				case CutState.Half:

					dragCount += Mathf.Abs(eventData.delta.y);

					if (dragCount > 100)
					{
						dragCount = -10;

						Container.instance.DoCut(cutState);
						// DoCut gets the state that was just finished, and the state moves on
						// after that call.
						cutState++;

						half.MoveToX(-3000.0f, 1.0f, ZennoVik.Tweens.EaseType.easeOutSine);
					}

					break;

				case CutState.Quarter:

					dragCount += Mathf.Abs(eventData.delta.x);

					if (dragCount > 100)
					{
						dragCount = -10;

						Container.instance.DoCut(cutState);
						cutState++;

						quatar.MoveToY(-3000.0f, 1.0f, ZennoVik.Tweens.EaseType.easeOutSine);
					}

					break;

				case CutState.OneEighth:

					// The signed deltas are added before the absolute value is taken, so a drag of
					// (30, -10) adds only 10, and a drag along the down-left/up-right diagonal
					// counts in full.
					dragCount += (Mathf.Abs(eventData.delta.x + eventData.delta.y) / 2);

					if (dragCount > 100)
					{
						dragCount = -1;

						Container.instance.DoCut(cutState);
						cutOne.MoveToY(3000.0f, 1.0f, ZennoVik.Tweens.EaseType.easeOutSine);
					}
					break;
			}
		}
	}
}
