/*
 * Background frame image for the tool panel, created by ToolPanel.Perform, with no behaviour of
 * its own.
 */
using static ZennoVik.Assemblies.Base;
using ZennoVik.Assemblies.Core;
using System.Collections;

namespace Assemblies.Pavilion04.Extract
{
	public class ToolPanelFrame : Image, IAssemblySprite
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
			// The delegate always returns true, so it adds no preparation condition.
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

		#endregion

		#region Private functions
		#endregion
	}
}
