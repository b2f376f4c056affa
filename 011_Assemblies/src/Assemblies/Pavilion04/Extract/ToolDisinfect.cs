/*
 * Disinfection tool that drops in from above the screen, dabs back and forth, and returns to its
 * starting height.
 */
using static ZennoVik.Assemblies.Base;
using ZennoVik.Assemblies.Core;
using ZennoVik.Tweens;
using static ZennoVik.Utilities.Sequence;
using System.Collections;
using UnityEngine;

namespace Assemblies.Pavilion04.Extract
{
	public class ToolDisinfect : Image, IAssemblySprite
	{
		#region Public fields & properties
		#endregion

		#region Private fields & properties

		/// <summary>
		/// Offset in units for each leg of the dabbing motion, applied on both axes.
		/// </summary>
		private const float MOVE_AMOUNT = 50;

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
				// The start height is half the screen height plus half the sprite height. For
				// example, a screen 1920 tall and a sprite 400 tall give y = 960 + 200 = 1160.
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

		#region ToolDisinfect

		public void Show()
		{
			MoveToY(500, 2, EaseType.easeInOutSine);
		}

		public void Move()
		{
			// Moves by (-50, +50) over 0.25 s, then by (+50, -50) over 0.25 s. The two moves sum
			// to zero, so the tool ends where it began.
			sequence.Init("MoveToolDisinfect").MoveByWithWait(this, new Vector3(-MOVE_AMOUNT, MOVE_AMOUNT, 0), 0.25f, EaseType.easeInOutSine)
				.MoveByWithWait(this, new Vector3(MOVE_AMOUNT, -MOVE_AMOUNT, 0), 0.25f, EaseType.easeInOutSine).Run();
		}

		public void Hide()
		{
			// Only the y coordinate is restored. Any x change remains.
			MoveToY(originalPosition.y, 2, EaseType.easeInOutSine);
		}

		#endregion

		#endregion

		#region Private functions
		#endregion
	}
}
