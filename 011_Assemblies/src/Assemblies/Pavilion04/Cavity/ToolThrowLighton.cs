/*
 * A sprite that fades in, then moves straight to a point looked up by the current tooth pattern
 * and tooth index, and later slides off to the right. Move tweens both coordinates of the table
 * entry at once. Hide does not destroy the object, so it stays in the scene after leaving the
 * screen.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using ZennoVik.Assemblies.Core;
using ZennoVik.Tweens;
using UDebug = UnityEngine.Debug;

namespace Assemblies.Pavilion04.Cavity
{
	public class ToolThrowLighton : Image, IAssemblySprite
	{
		public ToolThrowLighton()
		{
		}
		public override void Prepare()
		{
			base.Prepare();
			onPrepareDelegateList.Add(() => { return true; });
		}
		public override IEnumerator Perform()
		{
			yield return StartCoroutine(base.Perform());
		}

		/// <summary>
		/// Read as [teethPatternIndex][currentToothIndex]; both must be 0–2. Pattern 2, tooth 0
		/// targets (-140, 1260).
		/// </summary>
		private static Vector2[][] POSITION_LIST = {
			new Vector2[]{ new Vector2(60,1350), new Vector2(610,1250), new Vector2(1230,900)},
			new Vector2[]{ new Vector2(40,1120), new Vector2( 830,1250), new Vector2(1110,1250)},
			new Vector2[]{ new Vector2(-140,1260), new Vector2(490,950), new Vector2(1190,1150)},
		};

		public void Show()
		{
			sequence.Init("ShowThrowLightonTool")
				.FadeInWithWait(this
					, 0.5f, EaseType.easeInOutSine, LoopType.none
					)
				.Add(() =>
					{
						Move();
					})
				.Run();
		}
		public void Move()
		{
			this.MoveTo(new Vector3(
				POSITION_LIST[Container.instance.teethPatternIndex][Container.instance.currentToothIndex].x,
				POSITION_LIST[Container.instance.teethPatternIndex][Container.instance.currentToothIndex].y,
				0f)
				, 1f, EaseType.easeInOutSine, LoopType.none
				);
		}

		public void Hide()
		{
			sequence.Init("HideThrowLightonTool")
				.MoveToXWithWait(this, Root.instance.screenDimension.x / 2f + rect.sizeDelta.x / 2f
					, 0.5f, EaseType.easeInOutSine, LoopType.none
					)
				.Run();
		}
	}
}
