/*
 * Syringe plunger image. It records its starting position during preparation, slides left on Move,
 * and jumps back on InitializeOriginalPosition.
 */
using static ZennoVik.Assemblies.Base;
using ZennoVik.Assemblies.Core;
using ZennoVik.Tweens;
using static ZennoVik.Utilities.Sequence;
using System.Collections;
using UnityEngine;

namespace Assemblies.Pavilion04.Extract
{
	public class SyringePiston : Image, IAssemblySprite
	{
		#region Public fields & properties
		#endregion

		#region Private fields & properties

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
				// The position is captured once during preparation, before any Move, so it is the
				// layout position to restore later.
				originalPosition = position;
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

		#region SyringePiston

		public void Move()
		{
			// Moves the piston to an absolute x of -45, not by an offset, so repeated calls end at
			// the same spot.
			MoveToX(-45, 2, EaseType.easeInOutSine);
		}

		public void InitializeOriginalPosition()
		{
			// This is an instant jump with no tween. Syringe calls it before fading in for the
			// second anesthesia step.
			position = originalPosition;
		}

		#endregion

		#endregion

		#region Private functions
		#endregion
	}
}
