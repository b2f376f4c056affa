/*
 * Back half of the pliers. It drops in from above the screen and shakes while
 * Container.instance.pressing is true. Hide clears that flag, which also stops GaugeMask's
 * power-on sound on its next pass.
 */
using static ZennoVik.Assemblies.Base;
using ZennoVik.Assemblies.Core;
using ZennoVik.Tweens;
using static ZennoVik.Utilities.Sequence;
using System.Collections;
using UnityEngine;

namespace Assemblies.Pavilion04.Extract
{
	public class ToolPliersBack : Image, IAssemblySprite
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
				// Starts half a screen plus half its own height above y = 0. For example, 960 +
				// 200 = 1160 for a 1920-tall screen and a 400-tall sprite.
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

		#region ToolBack

		public void Show()
		{
			MoveToY(260, 2, EaseType.easeInOutSine);
		}

		public void Hide()
		{
			// Clearing the shared flag here releases the pliers' wait and halts the gauge's
			// growth.
			Container.instance.pressing = false;
			MoveToY(originalPosition.y, 1, EaseType.easeInOutSine);
		}

		public void Vibrate()
		{
			// Waits until pressing is true, then shifts y by 5 over 1 s. The x shakes run +10,
			// -20, +20, -10 twice, taking 0.3125 s per set and summing to zero, then the chain
			// waits 1 s. The y move has no counterpart in the chain.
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
