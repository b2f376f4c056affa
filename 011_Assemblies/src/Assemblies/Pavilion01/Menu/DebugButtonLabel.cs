/*
 * Text part that shows the name of the cake type held by debugButton, rewriting its text each time
 * debugButton.rpCakeType emits a new value.
 */
using Models.Pavilion01;
using Models.Pavilion01.Enumerates;
using UniRx;

namespace Assemblies.Pavilion01.Menu
{
	public class DebugButtonLabel : ZennoVik.Assemblies.Core.Text
	{
		public DebugButton debugButton;

		public DebugButtonLabel() : base()
		{
		}

		public override void Prepare()
		{
			base.Prepare();

			onPrepareDelegateList.Add(() =>
			{
				// debugButton must be assigned before this preparation delegate runs.
				debugButton.rpCakeType.Subscribe(x =>
				{
					text = x.ToString();
				});
				return true;
			});
		}

		public override System.Collections.IEnumerator Perform()
		{
			yield return StartCoroutine(base.Perform());

		}
	}
}
