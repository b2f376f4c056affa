/*
 * Start button for refuelling. Holding it sets the refuel container's shared refueling flag, and
 * any kind of release clears the flag and calls StopRefuel. Activate and Deactivate gate input
 * through eventReceivable. Pump and Stop start and halt a named pulse sequence on the button.
 */
using System.Collections;
using static ZennoVik.Assemblies.Base;
using ZennoVik.Assemblies.Core;
using ZennoVik.Tweens;
using UnityEngine;
using UnityEngine.EventSystems;

namespace Assemblies.Pavilion03.Refuel
{
  public class FuelMeterButtonStart : Image, IAssemblySprite
  {
	/*** overrides ***/
	public override void Prepare()
	{
	  base.Prepare();

	  onPrepareDelegateList.Add(
		() => {
		  return true;
		}
	  );
	}

	public override IEnumerator Perform()
	{
	  yield return StartCoroutine(base.Perform());

	  // Pressing or starting a drag both begin refuelling. Leaving the button, lifting the finger
	  // or ending a drag all end it, so sliding off the button stops the fuel.
	  AddEventHandler(EventTriggerType.PointerDown, OnPointerDown);
	  AddEventHandler(EventTriggerType.BeginDrag, OnPointerDown);
	  AddEventHandler(EventTriggerType.PointerExit, OnPointerUp);
	  AddEventHandler(EventTriggerType.PointerUp, OnPointerUp);
	  AddEventHandler(EventTriggerType.EndDrag, OnPointerUp);
	}

	/***********************************************************************/
	/*                                                                     */
	/*  Public methods                                                     */
	/*                                                                     */
	/***********************************************************************/
	public void Activate()
	{
	  eventReceivable = true;
	}

	public void Deactivate()
	{
	  eventReceivable = false;
	}
  
	public void Pump()
	{
	  // Timing per run: 1.5 s idle, 0.5 s growing to 1.1 times, then 0.25 s back to normal size.
	  // Stop looks this sequence up by the same name.
	  sequence.InitOrLoad("PumpStartButton", true)
		.Wait(1.5f)
		.Add(
		  () => {
			ScaleTo(
			  vector: Vector3.one * 1.1f,
			  duration: .5f,
			  easeType: EaseType.easeInOutSine,
			  loopType: LoopType.none
			);
		  }
		)
		.Wait(.5f)
		.Add(
		  () => {
			ScaleTo(
			  vector: Vector3.one,
			  duration: .25f,
			  easeType: EaseType.easeInOutSine,
			  loopType: LoopType.none
			);
		  }
		)
		.Run();
	}

	public void Stop()
	{
	  if(sequence.Exists("PumpStartButton")){
		sequence.Load("PumpStartButton", false).StopImmediately();
	  }
	}
  
	private void OnPointerDown(PointerEventData eventData)
	{
	  // The guard makes a second press event, such as BeginDrag after PointerDown, do nothing.
	  if(Container.instance.refueling) return;

	  Container.instance.refueling = true;
	}

	private void OnPointerUp(PointerEventData eventData)
	{
	  // One gesture can send several release events, for example PointerExit and then PointerUp,
	  // so this check lets StopRefuel run once per gesture.
	  if(!Container.instance.refueling) return;

	  Container.instance.refueling = false;

	  // ガソリンを停止する.
	  Container.instance.StopRefuel();
	}

	// アプリケーションの中断
	public void OnApplicationPause(bool pauseStatus)
	{
	  // Unity calls this on both pause and resume, and pauseStatus is not checked. While the
	  // button is active, either one ends refuelling, passing null event data, which OnPointerUp
	  // does not read.
	  if(eventReceivable){
		OnPointerUp(null);
	  }
	}
  }
}
