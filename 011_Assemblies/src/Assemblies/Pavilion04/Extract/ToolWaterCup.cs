/*
 * Water cup tool that fades in and then tips over and fades away.
 */
using static ZennoVik.Assemblies.Base;
using ZennoVik.Assemblies.Core;
using ZennoVik.Tweens;
using static ZennoVik.Utilities.Sequence;
using System.Collections;
using UnityEngine;

namespace Assemblies.Pavilion04.Extract
{
	public class ToolWaterCup : ZennoVik.Assemblies.Core.Image, IAssemblySprite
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

		#region WaterCup

		public void Show()
		{
			FadeIn(0.5f);
		}

		public void Tilt()
		{
			// Rotates to an absolute z angle of 45 over 1 s, linearly, then fades out over 1 s.
			// Calling Tilt again rotates to the same angle rather than adding to it.
			sequence.InitOrLoad("TiltToolWaterCup").RotateToZWithWait(this, 45, 1, EaseType.linear)
				.FadeOutWithWait(this, 1, EaseType.easeInOutSine).Run();
		}

		#endregion

		#endregion

		#region Private functions
		#endregion
	}
}
