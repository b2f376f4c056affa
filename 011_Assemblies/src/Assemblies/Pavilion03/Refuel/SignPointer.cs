/*
 * Pulsing hint pointer on the refuel screen that opens the fuel cap when tapped. Show resets it to
 * 0.8 scale and full opacity, grows it to 1.2 and fades it out over 1 s, then waits 1.5 s. Hide
 * stops that named sequence and destroys the object. Activate and Deactivate toggle
 * eventReceivable.
 */
using System.Collections;
using UnityEngine.EventSystems;
using static ZennoVik.Assemblies.Base;
using ZennoVik.Assemblies.Core;
using ZennoVik.Libraries;
using ZennoVik.Tweens;

namespace Assemblies.Pavilion03.Refuel
{
  public class SignPointer : Image, IAssemblySprite
  {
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

	  AddEventHandler(EventTriggerType.PointerDown, OnPointerDown);
	}

	/***********************************************************************/
	/*                                                                     */
	/*  Public methods                                                     */
	/*                                                                     */
	/***********************************************************************/
	public void Show()
	{
	  sequence.InitOrLoad("ShowPointerSign", true)
		.Add(
		  () => {
			scale = new UnityEngine.Vector3(.8f, .8f, 1f);
			alpha = 1;
		  }
		)
		.ScaleTo(
		  assembly: this,
		  vector: new UnityEngine.Vector3(1.2f, 1.2f, 1f), duration: 1,
		  easeType: EaseType.easeInOutSine,
		  loopType: LoopType.none
		)
		.FadeOut(this, 1, EaseType.easeInOutSine, LoopType.none)
		.Wait(1.5f)
		.Run();
	}

	public void Hide()
	{
	  if(sequence.Exists("ShowPointerSign")){
		sequence.Load("ShowPointerSign", false).StopImmediately();
		alpha = 0;
	  }

	  // The object is destroyed whether or not the sequence existed.
	  UnityEngine.Object.Destroy(gameObject);
	}

	public void Activate()
	{
	  eventReceivable = true;
	}

	public void Deactivate()
	{
	  eventReceivable = false;
	}

	// タッチされたとき.
	private void OnPointerDown(PointerEventData eventData)
	{
	  // This handler does not check eventReceivable itself; the tap goes straight to the refuel
	  // container's OpenFuelCap.
	  Container.instance.OpenFuelCap();
	}
  }
}
