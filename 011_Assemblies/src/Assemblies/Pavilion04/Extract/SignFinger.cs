/*
 * Shows a swiping finger hint whose direction depends on Container.instance.currentProcess. Show
 * starts or reloads a named sequence, and Hide stops it and clears the alpha. For processes other
 * than the three handled ones, Show starts nothing.
 */
using static ZennoVik.Assemblies.Base;
using ZennoVik.Assemblies.Core;
using ZennoVik.Tweens;
using static ZennoVik.Utilities.Sequence;
using System.Collections;
using UnityEngine;

namespace Assemblies.Pavilion04.Extract
{
	public class SignFinger : Image, IAssemblySprite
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

		#region SignFinger

		public void Show()
		{
			switch(Container.instance.currentProcess)
			{
				case Container.Process.SelectToolMouthWash:
				case Container.Process.MouthWash:
					// Alpha is reset to 0.8 at the start of each run, because the previous run
					// ended with a fade-out. The finger then moves between the origin and (0,
					// -450) over 2 s and fades over 2 s.
					sequence.InitOrLoad("ShowFingerSign", true).Add(() =>
					{
						alpha = 0.8f;
					}).Move(this, Vector3.zero, new Vector3(0, -450, 0), 2, EaseType.easeOutQuad)
						.FadeOutWithWait(this, 2, EaseType.easeInOutSine).Run();
					break;
				case Container.Process.IntoNewTooth:
					// Same animation as the mouthwash steps, but the finger travels between (0,
					// 450) and the origin, the opposite direction.
					sequence.InitOrLoad("ShowFingerSign", true).Add(() =>
					{
						alpha = 0.8f;
					}).Move(this, new Vector3(0, 450, 0), Vector3.zero, 2, EaseType.easeOutQuad)
						.FadeOutWithWait(this, 2, EaseType.easeInOutSine).Run();
					break;
			}
		}

		public void Hide()
		{
			// The alpha is cleared only when the sequence exists. If Show never started it, the
			// sprite keeps its current alpha.
			if(sequence.Exists("ShowFingerSign"))
			{
				sequence.Load("ShowFingerSign").StopImmediately();
				alpha = 0;
			}
		}

		#endregion

		#endregion

		#region Private functions
		#endregion
	}
}
