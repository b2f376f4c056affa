/*
 * A target image for decoration items that tracks a State and an alpha, and reports to the
 * DidEnableDecoSprite callback whenever it is enabled. The success methods differ only in how the
 * image appears before or while Enable runs: at once, by fading in, or by sliding in from a given
 * point, optionally after swapping its sprite first.
 */
using static ZennoVik.Assemblies.Base;
using ZennoVik.Assemblies.Core;
using ZennoVik.Behaviours;
using ZennoVik.Managers;
using ZennoVik.Tweens;
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.EventSystems;

namespace Assemblies.Pavilion01.Decoration
{
	public class ReceiverItem : ZennoVik.Assemblies.Core.Image, IAssemblySprite {
		public enum State {
			Nothing,
			Enable,
			Disable,
			Unlink,
		}

		public State state;
		public int Identifier;
		public int Index;

		public delegate void DecoSpriteDelegate(ReceiverItem decorationSprite);
		public DecoSpriteDelegate DidEnableDecoSprite;

		public override void Prepare()
		{
			base.Prepare ();

			onPrepareDelegateList.Add (() => {
				// The prepare check fails while the state is Nothing or Unlink, so only Enable and
				// Disable pass it.
				if(state == State.Nothing || state == State.Unlink)
				{
					return false;
				}
				return true;
			});
		}

		public override IEnumerator Perform()
		{
			yield return StartCoroutine(base.Perform());
		}

		public void DisableWithHide()
		{
			this.alpha = 0f;
			this.state = State.Disable;
		}

		public void Disable()
		{
			this.alpha = 0.5f;
			this.state = State.Disable;
		}

		public void Enable()
		{
			state = State.Enable;
			// Invoke throws if no handler is assigned, so DidEnableDecoSprite must be set before
			// Enable or any success method runs.
			DidEnableDecoSprite.Invoke (this);
		}

		public void SuccessMoveFrom(Vector2 from)
		{
			var to = this.position;

			this.position = from;
			this.alpha = 1f;

			// Enable runs only after the half-second slide back to the original position
			// completes, not when the move starts.
			sequence.InitOrLoad ("SuccessMoveFrom", false, -1)
				.MoveToWithWait (this, to, 0.5f, EaseType.easeOutSine)
				.Add (() => {
					Enable();
				})
				.Run ();
		}

		public void SuccessFadeIn()
		{
			this.alpha = 0f;
			this.Enable ();
			this.FadeIn (0.3f, EaseType.linear);
		}

		public void SuccessMoveFromWithImageChange(Vector2 from, string spriteSheetName, string imageName)
		{
			this.spriteSheetName = spriteSheetName;
			this.imageName = imageName;
			this.alpha = 0f;
			this.position = this.position;
			this.SuccessMoveFrom (from);
		}

		public void Success()
		{
			this.alpha = 1f;
			this.Enable ();
		}
	}
}
