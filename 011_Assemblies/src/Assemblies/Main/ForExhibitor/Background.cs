using static ZennoVik.Assemblies.Base;
using ZennoVik.Assemblies.Core;
using ZennoVik.Utilities;
using System.Collections;

namespace Assemblies.Main.ForExhibitor
{
	public class Background : Image, IAssemblySprite
	{
		static OnPrepareDelegate onPrepareDelegate = delegate
		{
			return true;
		};

		public Background()
		{
		}

		/// <summary>
		/// Runs the base setup, then adds a check that never blocks.
		/// </summary>
		public override void Prepare()
		{
			base.Prepare();
			onPrepareDelegateList.Add(onPrepareDelegate);
		}

		public override IEnumerator Perform()
		{
			// A static image; only the base Perform is needed.
			yield return StartCoroutine(base.Perform());
		}
	}
}
