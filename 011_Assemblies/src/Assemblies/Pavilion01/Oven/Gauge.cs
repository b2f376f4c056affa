/*
 * Holder for the bake gauge. Its Perform creates GaugeBack and then GaugeMask, whose own Perform
 * adds GaugeFront, and Oven.Container drives the fill through gaugeMask.
 */
namespace Assemblies.Pavilion01.Oven
{
	public class Gauge : ZennoVik.Assemblies.Core.Rect
	{
		public GaugeMask gaugeMask;
		public GaugeBack gaugeBack;

		public Gauge() : base()
		{
		}

		public override void Prepare()
		{
			base.Prepare();
			onPrepareDelegateList.Add(() =>
			{
				return true;
			});
		}

		public override System.Collections.IEnumerator Perform()
		{
			yield return StartCoroutine(base.Perform());
			
			gaugeBack = Instantiate<GaugeBack>();
			gaugeMask = Instantiate<GaugeMask>();
		}

	}
}
