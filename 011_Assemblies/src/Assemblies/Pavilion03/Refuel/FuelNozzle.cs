/*
 * Fuel nozzle on the refuel screen, whose sprite sheet and image follow the ordered fuel type.
 * Activate makes it draggable to the left. Once it is dragged past x 600, it disables itself and
 * tells the refuel container the nozzle is put in. Move plays its placing motion. StartRefuel
 * alternates two refuelling frames while the shared refueling flag is set and restores the saved
 * image when the flag is clear.
 */
using System.Collections;
using ZennoVik;
using static ZennoVik.Assemblies.Base;
using ZennoVik.Assemblies.Core;
using ZennoVik.Behaviours;
using ZennoVik.Libraries;
using Models.Pavilion03;
using UnityEngine.EventSystems;

namespace Assemblies.Pavilion03.Refuel
{
  public class FuelNozzle : Image, IAssemblySprite
  {
	/*** variables ***/
	private string originalImageName;

	/*** instances ***/
	private Draggable draggable;

	/***********************************************************************/
	/*                                                                     */
	/*  Overrides / Global methods                                         */
	/*                                                                     */
	/***********************************************************************/
	public override void Prepare()
	{
	  base.Prepare();

	  onPrepareDelegateList.Add(
		() => {
		  // Example: an orderType of 1 gives the sheet FuelNozzles02 and the image fuel_nozzle_02.
		  // The name is saved so StartRefuel can restore it.
		  spriteSheetName = StringExtension.Sprintf("Pavilion03/Refuel/FuelNozzles{0:D2}", (int)GameData.instance.orderType + 1);
		  imageName = StringExtension.Sprintf("fuel_nozzle_{0:D2}", (int)GameData.instance.orderType + 1);
		  originalImageName = imageName;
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
	public void Activate()
	{
	  draggable = Draggable.AddComponentTo(
		assembly: this,
		dragType: Draggable.DragType.Horizontal,
		afterOnDrag: () => {
		  // This check runs after each drag step. Deactivate turns the draggable off once the
		  // nozzle crosses x 600, before PutFuelNozzle is called.
		  if(position.x < 600){
			Deactivate();
			Container.instance.PutFuelNozzle();
		  }
		}
	  );

	  // Only leftward movement is allowed, up to 750 units.
	  draggable.movableAmount = new Draggable.MovableAmount(
		left: 750,
		up: 0,
		right: 0,
		down: 0
	  );

	  eventReceivable = true;
	}

	private void Deactivate()
	{
	  eventReceivable = false;
	  // draggable is created only in Activate, so this must not run before Activate.
	  draggable.isActive = false;
	}

	private void OnPointerDown(PointerEventData eventData)
	{
	  // The tap sound is skipped while any sound effect is playing, so rapid taps do not stack it.
	  if(!ResourceLoader.instance.IsPlayingSE()){
		ResourceLoader.instance.PlaySE("Pavilion03/Refuel/SE_tap_fuel_nozzle");
	  }
	}

	public void Move()
	{
	  sequence.Init("MoveFuelNozzle", false)
		.MoveToXWithWait(this, 500, 1)
		.MoveToWithWait(this, new UnityEngine.Vector2(300, -340), 1)
		.PlaySE("Pavilion03/Refuel/SE_put_fuel_nozzle")
		.Run();
	}

	public void StartRefuel()
	{
	  sequence.Init("StartRefuel", true)
		.WaitForResult(
		  () => {
			// While the flag is clear, the nozzle shows its resting image. Once the flag is set,
			// the refuel sound plays and the _01 and _02 frames alternate in 0.5 s steps;
			// orderType 1 gives fuel_nozzle_02_01.
			if(!Container.instance.refueling){
			  // 表示していた画像を、元に戻す.
			  imageName = originalImageName;
			  return false;
			}

			return true;
		  }
		)
		.PlaySE("Pavilion03/Refuel/SE_refuel")
		.Add(() => imageName = StringExtension.Sprintf("fuel_nozzle_{0:D2}_01", (int)GameData.instance.orderType + 1))
		.Wait(.5f)
		.Add(() => imageName = StringExtension.Sprintf("fuel_nozzle_{0:D2}_02", (int)GameData.instance.orderType + 1))
		.Wait(.5f)
		.Run();
	}
  }
}
