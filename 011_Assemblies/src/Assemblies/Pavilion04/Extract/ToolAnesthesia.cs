/*
 * Moves the anesthesia tool on screen according to the current process and fades it out on Hide.
 */
using static ZennoVik.Assemblies.Base;
using ZennoVik.Assemblies.Core;
using ZennoVik.Tweens;
using static ZennoVik.Utilities.Sequence;
using System.Collections;
using UnityEngine;

namespace Assemblies.Pavilion04.Extract
{
	public class ToolAnesthesia : Image, IAssemblySprite
	{
		#region Public fields & properties
		#endregion

		#region Private fields & properties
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

		#region ToolAnesthesia

		public void Show()
		{
			switch(Container.instance.currentProcess)
			{
				case Container.Process.AnesthesiaFirst:
					// First step: slides from its current position to (-1000, 230) over 2 s.
					MoveTo(new Vector3(-1000, 230, 0), 2, EaseType.easeInOutSine);
					break;
				case Container.Process.AnesthesiaSecond:
					// Hide faded the tool out after the first step. The tool is therefore placed
					// at (2500, 1730) with full scale and alpha before sliding in to (1000, 230).
					position = new Vector2(2500, 1730);
					scale = Vector3.one;
					alpha = 1;
					MoveTo(new Vector3(1000, 230, 0), 2, EaseType.easeInOutSine);
					break;
			}
		}

		public void Hide()
		{
			FadeOut(0.5f);
		}

		#endregion

		#endregion

		#region Private functions
		#endregion
	}
}
