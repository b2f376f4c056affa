/*
 * A sprite that fades in, glides to a column chosen by the current tooth, drops onto that tooth
 * when told, and slides off to the right before destroying itself. Its targets come from a static
 * table read with Container.instance.teethPatternIndex and currentToothIndex, so both must be set
 * before Show, Move or MoveDown runs. Show calls Move only after its fade has finished. MoveDown
 * is a separate call.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using ZennoVik.Assemblies.Core;
using ZennoVik.Tweens;
using UDebug = UnityEngine.Debug;

namespace Assemblies.Pavilion04.Cavity
{
	public class ToolFillResin : Image, IAssemblySprite
	{
		public ToolFillResin()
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
		/// Rows are tooth patterns and columns are tooth indices, so both indices must be 0–2. Move
		/// reads only x and MoveDown reads only y.
		/// </summary>
		private static Vector2[][] POSITION_LIST = {
			new Vector2[]{ new Vector2(-600,1150), new Vector2(-50,1050), new Vector2(550,650),},
			new Vector2[]{ new Vector2(-620,920), new Vector2(180,1050), new Vector2(420,1050), },
			new Vector2[]{ new Vector2(-800,1050), new Vector2(-200,700), new Vector2(500,900), },
		};



		public void Show()
		{
			sequence.Init("ShowFillResinTool")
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
			// Holds y at 1300 while reaching the tooth's x, which leaves the drop to MoveDown;
			// pattern 0, tooth 1 goes to (-50, 1300), then down to 1050.
			this.MoveTo(new Vector3(
				POSITION_LIST[Container.instance.teethPatternIndex][Container.instance.currentToothIndex].x,
				1300f
				, 0f)
				, 1f, EaseType.easeInOutSine, LoopType.none
				);
		}

		public void MoveDown()
		{
			this.MoveToY(POSITION_LIST[Container.instance.teethPatternIndex][Container.instance.currentToothIndex].y
				, 2f, EaseType.easeInOutSine, LoopType.none
				);
		}

		public void Hide()
		{
			sequence.Init("HideFillResinTool")
				.MoveToXWithWait(this, Root.instance.screenDimension.x / 2f + rect.sizeDelta.x / 2f
					, 0.5f, EaseType.easeInOutSine, LoopType.none
					)
				.Add(() =>
					{
						GameObject.Destroy(base.gameObject);
					})
			.Run();
		}
	}
}
