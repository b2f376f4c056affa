/*
 * Runs a press-and-hold gauge: Increase repeatedly grows this mask's height toward the height of
 * the GaugeImage created in Perform, while a power-on sound plays. It reads
 * Container.instance.pressing on each pass and writes Container.instance.progressRate. When the
 * gauge fills it calls NextProcess. Perform must have run before Increase, because the growth step
 * reads the image field.
 */
using static ZennoVik.Assemblies.Base;
using ZennoVik.Assemblies.Core;
using ZennoVik.Libraries;
using ZennoVik.Tweens;
using static ZennoVik.Utilities.Sequence;
using System.Collections;
using UnityEngine;

namespace Assemblies.Pavilion04.Extract
{
	public class GaugeMask : Image, IAssemblySprite
	{
		#region Public fields & properties

		#endregion

		#region Private fields & properties

		/// <summary>
		/// Height in units added to the mask on each growth step, with a 0.01 s wait between steps.
		/// </summary>
		private const float INCREASE_AMOUNT = 2;

		/// <summary>
		/// Set the first time the mask reaches half the image height. Nothing in this class clears
		/// it, so the half-point voice plays at most once per instance.
		/// </summary>
		private bool playedHalfPointVoice;

		/// <summary>
		/// Assigned in Perform. Its height is the full-gauge target that the mask grows toward.
		/// </summary>
		private GaugeImage image;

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
			image = Instantiate<GaugeImage>();
		}

		#endregion

		#region GaugeMask

		public void Increase()
		{
			// Each pass first reads pressing and stops the sound when it is false. It then sets
			// progressRate before growing: a mask 150 tall over an image 300 tall gives 0.5, and
			// 150 ≥ 300/2 also triggers the voice. Once the mask is at least as tall as the image,
			// the sound stops and NextProcess is called instead of growing.
			sequence.Init("IncreaseGauge", true).WaitForResult(() =>
				{
					if(!Container.instance.pressing) StopPowerOnSE();
					return Container.instance.pressing;
				}).Add(() =>
				{
					Container.instance.progressRate = rect.sizeDelta.y / image.rect.sizeDelta.y;
					if(image.rect.sizeDelta.y <= rect.sizeDelta.y) 
					{
						StopPowerOnSE();
						Container.instance.NextProcess();
					}
					else
					{
						PlayPowerOnSE();
						if(!playedHalfPointVoice && image.rect.sizeDelta.y / 2 <= rect.sizeDelta.y)
						{
							playedHalfPointVoice = true;
							ResourceLoader.instance.PlayVoice("Pavilion04/Extract/VO_extract_little_bit");
						}
						rect.sizeDelta = new Vector2(rect.sizeDelta.x, rect.sizeDelta.y + INCREASE_AMOUNT);
					} 
				}).Wait(0.01f).Run();
		}

		public void Stop()
		{
			// The Exists check lets Stop be called before Increase ever ran.
			if (sequence.Exists("IncreaseGauge")) 
				sequence.Load("IncreaseGauge").StopImmediately();
		}

		private void PlayPowerOnSE()
		{
			// Starts the sound only when no sound effect is playing, so repeated growth steps do
			// not restart it.
			if(!ResourceLoader.instance.IsPlayingSE())
				ResourceLoader.instance.PlaySE("Pavilion04/Extract/SE_power_on", true);
		}

		private void StopPowerOnSE()
		{
			// Stops whatever sound effect is currently playing, not only the power-on sound.
			if(ResourceLoader.instance.IsPlayingSE())
				ResourceLoader.instance.StopSE();
		}

		#endregion

		#endregion

		#region Private functions
		#endregion
	}
}
