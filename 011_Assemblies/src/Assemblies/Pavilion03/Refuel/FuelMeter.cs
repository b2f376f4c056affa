/*
 * Builds the refuel meter from three child assemblies: a frame, a gauge mask and a start button.
 * Prepare adds a canvas group and holds preparation until it exists. Perform creates the children
 * and keeps references to the mask and the button, so Show, IncreaseFuelGauge and CompletedRefuel
 * must only run after Perform.
 */
using System.Collections;
using ZennoVik;
using ZennoVik.Assemblies.Core;
using ZennoVik.Libraries;
using ZennoVik.Utilities.Math;
using static ZennoVik.Utilities.Sequence;

namespace Assemblies.Pavilion03.Refuel
{
  public class FuelMeter : Rect
  {
	/*** instances ***/
	private FuelGaugeMask gaugeMask;
	private FuelMeterButtonStart buttonStart;

	/*** overrides ***/
	public override void Prepare()
	{
	  base.Prepare();

	  onPrepareDelegateList.Add(
		() => {
		  AddCanvasGroup(false, false, false);
		  return true;
		}
	  );

	  onPrepareDelegateList.Add(
		() => {
		  if(uCanvasGroup == null) return false;
		  return true;
		}
	  );
	}

	/*** perform ***/
	public override IEnumerator Perform()
	{
	  yield return StartCoroutine(base.Perform());

	  // Load FuelMeterFrame.
	  Instantiate<FuelMeterFrame>();

	  // Load FuelGaugeMask.
	  gaugeMask = Instantiate<FuelGaugeMask>();

	  // Load buttonStart.
	  buttonStart = Instantiate<FuelMeterButtonStart>();
	}

	/***********************************************************************/
	/*                                                                     */
	/*  Public methods                                                     */
	/*                                                                     */
	/***********************************************************************/
	public void Show()
	{
	  // The button is activated and starts pulsing only after the 0.5 s fade-in has finished.
	  sequence.Init("ShowFuelMeter", false)
		.FadeInWithWait(this, .5f)
		.Add(() => {
		  buttonStart.Activate();
		  buttonStart.Pump();
		})
		.Run();
	}

	public void IncreaseFuelGauge()
	{
	  sequence.Init("IncreaseFuelGauge", true)
		.WaitForResult(
		  () => {
			// This waits on the shared refueling flag, which the start button sets and clears, so
			// Increase is called only while the button is held.
			if(!Container.instance.refueling) return false;
			return true;
		  }
		)
		.Add(() => gaugeMask.Increase())
		.Wait(.01f)
		.Run();
	}

	public bool CompletedRefuel()
	{
	  // When the mask reports completion, the button stops taking input and its pulse sequence is
	  // halted before true is returned.
	  if(gaugeMask.Completed()){
		buttonStart.Deactivate();
		buttonStart.Stop();

		return true;
	  }else{
		return false;
	  }
	}
  }
}
