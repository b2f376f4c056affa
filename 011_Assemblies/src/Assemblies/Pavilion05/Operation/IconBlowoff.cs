/*
 * Shows an icon with an IconJuice child of the same juiceType. Preparation waits for a non-zero
 * juiceType, Pump plays a short press bounce, and Hide fades and shrinks the icon and its child.
 */
using System.Collections;
using static ZennoVik.Assemblies.Base;
using ZennoVik.Assemblies.Core;
using ZennoVik.Tweens;
using ZennoVik.Utilities;
using UnityEngine;
using Image = ZennoVik.Assemblies.Core.Image;

namespace Assemblies.Pavilion05.Operation
{
	/// <summary>
	/// IconBlowoffのクラス.
	/// </summary>
	public class IconBlowoff : Image, IAssemblySprite
	{
		/// <summary>
		/// 中身のジュース
		/// </summary>
		public Models.Pavilion05.Entity.Can.Juice juiceType;

		/// <summary>
		/// ジュースアイコン
		/// </summary>
		private IconJuice iconJuice;

		/// <summary>
		/// Prepares this instance.
		/// </summary>
		public override void Prepare()
		{
			base.Prepare();
			onPrepareDelegateList.Add(() =>
			{
				// A zero juiceType keeps the icon unready, so the creator must set it before
				// preparation completes.
				if (juiceType == 0)
				{
					return false;
				}

				return true;
			});
		}

		/// <summary>
		/// Perform this instance.
		/// </summary>
		public override IEnumerator Perform()
		{
			yield return StartCoroutine(base.Perform());
			iconJuice = Instantiate<IconJuice>();
			// The child receives the same juice, which it also requires to be non-zero before it
			// is ready.
			iconJuice.juiceType = juiceType;
		}

		/// <summary>
		/// 押下されたときの演出
		/// </summary>
		public void Pump()
		{
			// A running Pump is stopped at once, so quick presses restart the 0.3 s bounce instead
			// of layering tweens.
			if (sequence.Exists("Pump"))
			{
				sequence.Load("Pump").StopImmediately();
			}

			sequence.InitOrLoad("Pump").ScaleToWithWait(this, Vector3.one * 1.25f, 0.15f).ScaleToWithWait(this, Vector3.one, 0.15f).Run();
		}

		/// <summary>
		/// 消えていく演出
		/// </summary>
		public void Hide()
		{
			// The icon and its juice fade over 1 s while the icon shrinks over 1.25 s; iconJuice
			// must already exist from Perform.
			AlphaTo(0.0f, 1.0f);
			ScaleTo(Vector3.zero, 1.25f);
			iconJuice.AlphaTo(0.0f, 1.0f);
		}
	}
}
