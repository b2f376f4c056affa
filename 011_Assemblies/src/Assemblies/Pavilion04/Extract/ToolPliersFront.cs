/*
 * Front half of the pliers. It matches ToolPliersBack move for move, so both halves travel and
 * shake together, and both read and clear the shared pressing flag.
 */
using static ZennoVik.Assemblies.Base;
using ZennoVik.Assemblies.Core;
using ZennoVik.Tweens;
using static ZennoVik.Utilities.Sequence;
using System.Collections;
using UnityEngine;

namespace Assemblies.Pavilion04.Extract
{
	public class ToolPliersFront : Image, IAssemblySprite
	{
		#region Public fields & properties
		#endregion

		#region Private fields & properties

		private const float VIBRATE_AMOUNT = 10;

		private Vector2 originalPosition;

		#endregion

		#region MonoBehaviour functions
		#endregion

		#region Public functions

		/// <summary>
		/// オブジェクトの生成前の準備処理です。
		/// </summary>
		public override void Prepare()
		{
			base.Prepare();
			onPrepareDelegateList.Add(() =>
			{
				// Places the sprite just out of view above the screen: half the screen height plus
				// half its own height, mirroring the back half.
				originalPosition = new Vector2(position.x, Root.instance.screenDimension.y / 2 + rect.sizeDelta.y / 2);
				position = originalPosition;
				return true;
			});
		}

		#region IAssemblySprite

		/// <summary>
		/// オブジェクトの生成処理です。
		/// </summary>
		public override IEnumerator Perform()
		{
			yield return StartCoroutine(base.Perform());
		}

		#endregion

		#region ToolPlier

		public void Show()
		{
			MoveToY(260, 2, EaseType.easeInOutSine);
		}

		public void Hide()
		{
			// Setting pressing to false here, as the back half also does, stops the vibration wait
			// and the gauge loop.
			Container.instance.pressing = false;
			MoveToY(originalPosition.y, 1, EaseType.easeInOutSine);
		}

		public void Vibrate()
		{
			// The shake offsets and timings must stay identical to ToolPliersBack.Vibrate, or the
			// two halves drift apart. The x moves net to zero, and the y rises by 5 per run.
			sequence.Init("VibrateTooth", true).WaitForResult(() =>
				{
					return Container.instance.pressing;
				}).MoveByY(this, 5, 1, EaseType.easeInOutSine)
				.MoveByXWithWait(this, VIBRATE_AMOUNT, 0.0625f, EaseType.linear).MoveByXWithWait(this, -VIBRATE_AMOUNT * 2, 0.125f, EaseType.linear)
				.MoveByXWithWait(this, VIBRATE_AMOUNT * 2, 0.0625f, EaseType.linear).MoveByXWithWait(this, -VIBRATE_AMOUNT, 0.0625f, EaseType.linear)
				.MoveByXWithWait(this, VIBRATE_AMOUNT, 0.0625f, EaseType.linear).MoveByXWithWait(this, -VIBRATE_AMOUNT * 2, 0.125f, EaseType.linear)
				.MoveByXWithWait(this, VIBRATE_AMOUNT * 2, 0.0625f, EaseType.linear).MoveByXWithWait(this, -VIBRATE_AMOUNT, 0.0625f, EaseType.linear)
				.Wait(1).Run();
		}

		#endregion

		#endregion

		#region Private functions
		#endregion
	}
}
