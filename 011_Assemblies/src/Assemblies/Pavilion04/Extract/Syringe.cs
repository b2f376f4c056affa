/*
 * Groups the syringe body and piston under one faded container. Show resets the piston for the
 * second anesthesia step and then fades in. Inject plays a sound and slides the piston.
 */
using static ZennoVik.Assemblies.Base;
using ZennoVik.Assemblies.Core;
using ZennoVik.Tweens;
using static ZennoVik.Utilities.Sequence;
using System.Collections;

namespace Assemblies.Pavilion04.Extract
{
	public class Syringe : ZennoVik.Assemblies.Core.Rect
	{
		#region Public fields & properties
		#endregion

		#region Private fields & properties

		private SyringePiston piston;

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
			// The first delegate adds the canvas group. The second reports false while
			// uCanvasGroup is still null, so preparation depends on that component existing.
			onPrepareDelegateList.Add(() =>
			{
				AddCanvasGroup(false);
				return true;
			});
			onPrepareDelegateList.Add(() =>
			{
				if(uCanvasGroup == null)
				{
					return false;
				}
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
			Instantiate<SyringeBody>();
			piston = Instantiate<SyringePiston>();
		}

		#endregion

		#region Syringe

		public void Show()
		{
			// The piston moved during the first injection, so it is put back before the second
			// anesthesia step.
			if(Container.instance.currentProcess == Container.Process.AnesthesiaSecond)
			{
				piston.InitializeOriginalPosition();
			}
			FadeIn(0.5f);
		}

		public void Hide()
		{
			FadeOut(0.5f);
		}

		public void Inject()
		{
			// The inject sound is queued before the piston's 2 s slide to x = -45.
			sequence.Init("InjectSyringe").PlaySE("Pavilion04/Extract/SE_inject", null, false).Add(() =>
			{
				piston.Move();
			}).Run();
		}

		#endregion

		#endregion

		#region Private functions
		#endregion
	}
}
