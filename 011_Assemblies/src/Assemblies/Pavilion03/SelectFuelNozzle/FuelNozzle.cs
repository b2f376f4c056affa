/*
 * Selectable fuel nozzle on the selection screen. Its index, set by the container after creation,
 * picks its image and one of three fixed positions. Taps pass that index to the container's
 * Selected, and Move slides the nozzle downward once it has been chosen.
 */
using System.Collections;
using ZennoVik;
using static ZennoVik.Assemblies.Base;
using ZennoVik.Assemblies.Core;
using ZennoVik.Libraries;
using UnityEngine;
using UnityEngine.EventSystems;

namespace Assemblies.Pavilion03.SelectFuelNozzle
{
  public class FuelNozzle : Image, IAssemblySprite
  {
	/*** constants ***/
	public const int Amount = 3;
	/// <summary>
	/// One position per nozzle, in index order; the index must be 0 to 2, or the lookup in Prepare
	/// fails.
	/// </summary>
	private static Vector2[] POSITION_LIST = new Vector2[]{
	  new Vector2(-650, -250),
	  new Vector2(5, -250),
	  new Vector2(660, -250)
	};

	/*** variables ***/
	private int _index = -1;

	/***********************************************************************/
	/*                                                                     */
	/*  Overrides / Global methods                                         */
	/*                                                                     */
	/***********************************************************************/
	public int index
	{
	  get{ return _index; }
	  set{
		if(_index != value){
		  _index = value;
		}
	  }
	}

	public override void Prepare()
	{
	  base.Prepare();

	  onPrepareDelegateList.Add(
		() => {
		  // -1 is the initial value, so preparation waits until the container has assigned an
		  // index. For example, index 0 gives fuel_nozzle_01 at (-650, -250).
		  if(index == -1) return false;

		  imageName = StringExtension.Sprintf("fuel_nozzle_{0:D2}", index + 1);
		  position = POSITION_LIST[index];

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
	public void Move()
	{
	  // The target y is minus half the screen height minus half the nozzle height. With a screen
	  // height of 1536 and a nozzle height of 400, that is -768 - 200 = -968, reached over 2 s.
	  MoveToY(
		-(Root.instance.screenDimension.y / 2) - (rect.sizeDelta.y / 2),
		2,
		ZennoVik.Tweens.EaseType.easeInOutSine,
		ZennoVik.Tweens.LoopType.none
	  );
	}

	/***********************************************************************/
	/*                                                                     */
	/*  Private methods                                                    */
	/*                                                                     */
	/***********************************************************************/
	private void OnPointerDown(PointerEventData eventData)
	{
	  Container.instance.Selected(index);
	}
  }
}
