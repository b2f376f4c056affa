/*
 * Frame image of the fuel meter, chosen from the Pavilion03/Refuel/Parts01 sheet by the ordered
 * quantity. An orderQuantity of 0 gives fuel_meter_01, and 2 gives fuel_meter_03.
 */
using System.Collections;
using ZennoVik;
using static ZennoVik.Assemblies.Base;
using ZennoVik.Assemblies.Core;
using Models.Pavilion03;

namespace Assemblies.Pavilion03.Refuel
{
  public class FuelMeterFrame : Image, IAssemblySprite
  {
	/*** overrides ***/
	public override void Prepare()
	{
	  base.Prepare();
	  
	  onPrepareDelegateList.Add(
		() => {
		  spriteSheetName = "Pavilion03/Refuel/Parts01";
		  imageName = StringExtension.Sprintf("fuel_meter_{0:D2}", (int)GameData.instance.orderQuantity + 1);
		  return true;
		}
	  );
	}

	public override IEnumerator Perform()
	{
	  yield return StartCoroutine(base.Perform());
	}
  }
}
