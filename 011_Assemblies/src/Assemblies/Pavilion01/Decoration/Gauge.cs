/*
 * A gauge made of a back box and a level mask. Perform creates GaugeBack first and then GaugeMask,
 * which adds GaugeFront itself. UpdateGauge only forwards to the mask, so it works only after
 * Perform has created it.
 */
using static ZennoVik.Assemblies.Base;
using ZennoVik.Assemblies.Core;
using ZennoVik.Tweens;
using System.Collections;
using UnityEngine;

namespace Assemblies.Pavilion01.Decoration
{
	public class Gauge : ZennoVik.Assemblies.Core.Rect
	{
		// マスクの値を画像として更新する
		public GaugeMask gaugeMask;
		public GaugeBack gaugeBack;

		// Gauge Update
		public override void Prepare ()
		{
			// 基本のPrepare
			base.Prepare ();

			// OnPrepare
			onPrepareDelegateList.Add(() =>
			{
				return true;
			});
		}

		override public IEnumerator Perform()
		{
			// wait on performed assemblies preparation.
			yield return StartCoroutine(base.Perform());

			// background
			gaugeBack = this.Instantiate<GaugeBack>();

			// front
			gaugeMask = this.Instantiate<GaugeMask>();

		}

		// Maskの値を更新する
		public void UpdateGauge(int now, int max) {
			gaugeMask.UpdateGauge(now, max);
		}
	}
}
