/*
 * Back button on the title screen. A tap plays the button sound and calls the title container's
 * DoBack, with input blocked for 0.5 s to absorb repeated taps.
 */
using System.Collections;
using static ZennoVik.Assemblies.Base;
using ZennoVik.Assemblies.Core;
using ZennoVik.Libraries;
using static ZennoVik.Utilities.Sequence;
using UnityEngine.EventSystems;

namespace Assemblies.Pavilion03.Title
{
  public class ButtonBack : Image, IAssemblySprite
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
	/*  Private methods                                                    */
	/*                                                                     */
	/***********************************************************************/
	private void OnPointerDown(PointerEventData eventData)
	{
	  // Input is turned off before DoBack runs, and the Delay sequence turns it back on after 0.5
	  // s, so a quick double tap calls DoBack only once.
	  eventReceivable = false;
	  
	  ResourceLoader.instance.PlaySE(Root.COMMON_RESOURCE_PREFIX + "SE_button");

	  Container.instance.DoBack();

	  // タップ防止.
	  sequence.InitOrLoad("Delay", false)
		.Wait(.5f)
		.Add(
		  () => {
			eventReceivable = true;
		  }
		)
		.Run();
	}
  }
}
