using ZennoVik.Assemblies.Core;

namespace ZennoVik.UI.Review
{
	public class Background : Image, IAssemblyRawImage
	{
		/// <summary>
		/// Create a new instance.
		/// </summary>
		public Background () { }

		/// <summary>
		/// Execute preparation.
		/// </summary>
		public override void Prepare ()
		{
			base.Prepare ();

			onPrepareDelegateList.Add (() => {
				// Both the layout size and the image size are set to the full screen, so the
				// background covers everything behind the dialog.
				size = ZennoVik.Assemblies.Core.Root.currentRoot.screenDimension;
				imageSize = ZennoVik.Assemblies.Core.Root.currentRoot.screenDimension;

				return(true);
			});
		}

		/// <summary>
		/// Perform
		/// </summary>
		/// <returns>This is Coroutine</returns>
		public override System.Collections.IEnumerator Perform ()
		{
			yield return StartCoroutine (base.Perform ());
		}
	}
}
